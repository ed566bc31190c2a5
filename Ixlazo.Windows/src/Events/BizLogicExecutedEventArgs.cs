namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// ビジネスロジック実行後のイベントに渡される引数を提供します。
    /// </summary>
    public class BizLogicExecutedEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// ビジネスロジックに渡した要求データを取得する。
        /// </summary>
        public object RequestData
        {
            get;
            private set;
        }

        /// <summary>
        /// ビジネスロジックの応答データを取得または設定する。
        /// </summary>
        /// <remarks>
        /// <para>値に対する変更は、ハンドラ間で共有される。</para>
        /// </remarks>
        public object ResponseData
        {
            get;
            set;
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="requestData">ビジネスロジックに渡した要求データ。</param>
        /// <param name="responseData">ビジネスロジックの応答データ。</param>
        public BizLogicExecutedEventArgs(EventProcessContext context, object requestData, object responseData)
            : base(context)
        {
            RequestData = requestData;
            ResponseData = responseData;
        }
    }
}
