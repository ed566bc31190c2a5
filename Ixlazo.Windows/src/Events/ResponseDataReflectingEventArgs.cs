namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 応答データ反映前のイベントに渡される引数を提供します。
    /// </summary>
    public class ResponseDataReflectingEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// 反映する応答データを取得または設定する。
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
        /// <param name="responseData">反映する応答データ。</param>
        /// <param name="viewData">反映先のビュー データ。</param>
        public ResponseDataReflectingEventArgs(EventProcessContext context, object responseData, object viewData)
            : base(context)
        {
            ResponseData = responseData;
            ViewData = viewData;
        }
    }
}
