namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 要求データ生成前のイベントに渡される引数を提供します。
    /// </summary>
    public class RequestDataBuildingEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// 要求データ生成の基になるビュー データを取得する。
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
        /// <param name="viewData">要求データ生成の基になるビュー データ。</param>
        public RequestDataBuildingEventArgs(EventProcessContext context, object viewData)
            : base(context)
        {
            ViewData = viewData;
        }
    }
}
