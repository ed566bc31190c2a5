namespace WindowsClient
{
    /// <summary>
    /// 起動時のフォームと 2 番目のフォームのビュー データです。
    /// 要求データ、応答データ、遷移先のビュー データとはプロパティ名で対応付けてコピーされます。
    /// </summary>
    public class GreetingViewData
    {
        /// <summary>
        /// 名前を取得または設定します。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 表示するメッセージを取得または設定します。
        /// </summary>
        public string Message { get; set; }
    }
}
