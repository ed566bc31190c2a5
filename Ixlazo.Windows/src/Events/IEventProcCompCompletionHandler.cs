using System;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の完了時の後始末を行うためのインタフェースです。
    /// </summary>
    public interface IEventProcCompCompletionHandler
    {
        /// <summary>
        /// Called on the UI thread at the end of every run; exception is null when none occurred.
        /// </summary>
        void HandleCompletion(EventProcessContext context, EventProcessResult result, Exception exception);
    }
}
