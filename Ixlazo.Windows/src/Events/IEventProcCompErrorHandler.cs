using System;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理で発生した例外を処理するためのインタフェースです。
    /// </summary>
    public interface IEventProcCompErrorHandler
    {
        /// <summary>
        /// Returns true when the exception is handled; false makes the process rethrow it.
        /// </summary>
        bool HandleException(EventProcessContext context, EventProcessResult result, Exception exception);
    }
}
