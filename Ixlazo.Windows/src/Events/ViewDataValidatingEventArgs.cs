namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 入力値検証前のイベントに渡される引数を提供します。
    /// </summary>
    public class ViewDataValidatingEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// 検証するビュー データを取得する。
        /// </summary>
        public object ViewData
        {
            get;
            private set;
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">検証するビュー データ。</param>
        public ViewDataValidatingEventArgs(EventProcessContext context, object viewData)
            : base(context)
        {
            ViewData = viewData;
        }
    }
}
