namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 入力値検証後のイベントに渡される引数を提供します。
    /// </summary>
    /// <remarks>
    /// <see cref="IsValid"/>を各ハンドラから変更でき、false の場合は検証結果が表示され、処理は中断されます。
    /// </remarks>
    public class ViewDataValidatedEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// 検証したビュー データを取得する。
        /// </summary>
        public object ViewData
        {
            get;
            private set;
        }

        /// <summary>
        /// 検証結果を取得または設定する。正しい場合は true。
        /// </summary>
        public bool IsValid
        {
            get;
            set;
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">検証したビュー データ。</param>
        /// <param name="isValid">検証結果。</param>
        public ViewDataValidatedEventArgs(EventProcessContext context, object viewData, bool isValid)
            : base(context)
        {
            ViewData = viewData;
            IsValid = isValid;
        }
    }
}
