using System.ComponentModel;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の進捗状況の変化を処理するためのインタフェースです。
    /// </summary>
    public interface IEventProcCompProgressChangedHandler
    {
        /// <summary>
        /// Called on the UI thread each time the percentage of the running process changes.
        /// </summary>
        void HandleProgressChanged(EventProcessContext context, ProgressChangedEventArgs eventArgs);
    }
}
