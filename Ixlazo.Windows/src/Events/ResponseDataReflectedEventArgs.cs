namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 応答データ反映後のイベントに渡される引数を提供します。
    /// </summary>
    public class ResponseDataReflectedEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// 反映した応答データを取得する。
        /// </summary>
        public object ResponseData
        {
            get;
            private set;
        }

        /// <summary>
        /// 反映先のビュー データを取得する。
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
        /// <param name="responseData">反映した応答データ。</param>
        /// <param name="viewData">反映先のビュー データ。</param>
        public ResponseDataReflectedEventArgs(EventProcessContext context, object responseData, object viewData)
            : base(context)
        {
            ResponseData = responseData;
            ViewData = viewData;
        }
    }
}
