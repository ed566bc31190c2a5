/*
 * Shows messages for an owner window. Confirm returns a bool, while information and error return
 * nothing. ShowMessage selects a dialog by name and returns a DialogResult.
 */
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.MessageNotification
{
    public interface IMessageNotificationDisplayer
    {
        bool ShowConfirmMessage(IWin32Window owner, string message, string caption);
        void ShowInformationMessage(IWin32Window owner, string message, string caption);
        void ShowErrorMessage(IWin32Window owner, string message, string caption);

        DialogResult ShowMessage(string dialogName, IWin32Window owner, string message, string caption);
    }
}
