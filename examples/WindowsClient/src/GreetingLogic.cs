namespace WindowsClient
{
    /// <summary>
    /// 挨拶の要求データです。ビュー データからプロパティ名でコピーされます。
    /// </summary>
    public class GreetingRequest
    {
        /// <summary>
        /// 名前を取得または設定します。
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 挨拶の応答データです。ビュー データへプロパティ名でコピーされます。
    /// </summary>
    public class GreetingResponse
    {
        /// <summary>
        /// 挨拶文を取得または設定します。
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// クライアント側で実行するビジネスロジック (POCO) です。
    /// <see cref="Ixlazo.Windows.Forms.Controls.EventProcessWorker"/> が "ClientBizLogic" 実行器で画面スレッド以外のスレッドで呼び出します。
    /// </summary>
    public class GreetingLogic
    {
        /// <summary>
        /// 挨拶文を作成します。
        /// </summary>
        /// <param name="request">要求データ。</param>
        /// <returns>応答データ。</returns>
        public GreetingResponse Greet(GreetingRequest request)
        {
            return new GreetingResponse { Message = "こんにちは、" + request.Name + " さん" };
        }
    }
}
