namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の実行中に、画面をロック・アンロックするためのインタフェースです。
    /// </summary>
    public interface IEventProcCompFormLocker
    {
        /// <summary>
        /// Called on the UI thread before the view data is validated.
        /// </summary>
        void LockForm(EventProcessContext context);

        /// <summary>
        /// Called on the UI thread when the process ends, whether it succeeded or not.
        /// </summary>
        void UnlockForm(EventProcessContext context);
    }
}
