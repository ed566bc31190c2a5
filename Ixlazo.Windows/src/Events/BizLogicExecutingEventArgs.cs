namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// ビジネスロジック実行前のイベントに渡される引数を提供します。
    /// </summary>
    public class BizLogicExecutingEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// ビジネスロジックに渡す要求データを取得または設定する。
        /// </summary>
        /// <remarks>
        /// <para>値に対する変更は、ハンドラ間で共有される。</para>
        /// </remarks>
        public object RequestData
        {
            get;
            set;
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="requestData">ビジネスロジックに渡す要求データ。</param>
        public BizLogicExecutingEventArgs(EventProcessContext context, object requestData)
            : base(context)
        {
            RequestData = requestData;
        }
    }
}
