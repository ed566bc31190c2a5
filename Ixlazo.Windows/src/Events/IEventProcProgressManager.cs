/*
 * Exposes a current percentage and a ProgressChanged event, and accepts ProgressInfo updates
 * through SetProgress.
 */
using System.ComponentModel;

namespace Ixlazo.Windows.Forms.Events
{
    public interface IEventProcProgressManager
    {
        int CurrentPercentage { get; }
        event ProgressChangedEventHandler ProgressChanged;
        void SetProgress(ProgressInfo progress);
    }
}
