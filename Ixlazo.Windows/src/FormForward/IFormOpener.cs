/*
 * Opens, reshows, hides and closes target forms. Each of the four Show methods takes the target,
 * its opener and an EventHandler of FormOpenerFormClosedEventArgs. The caller therefore supplies
 * its closed callback when the form is opened rather than subscribing afterwards.
 */
using System;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    public interface IFormOpener
    {
        void ShowModelessForm(Form target, Form opener,
                              EventHandler<FormOpenerFormClosedEventArgs> closedHandler);
        void ShowAsChildForm(Form target, Form opener,
                             EventHandler<FormOpenerFormClosedEventArgs> closedHandler);

        void ShowWindowModalForm(Form target, Form opener,
                                 EventHandler<FormOpenerFormClosedEventArgs> closedHandler);
        void ShowApplicationModalForm(Form target, Form opener,
                                      EventHandler<FormOpenerFormClosedEventArgs> closedHandler);

        void ReshowForm(Form target);

        /// <summary>
        /// Close and Hide both take a reason string, while CloseForcibly takes only the target.
        /// </summary>
        void Close(Form target, string closeReason);
        void Hide(Form target, string closeReason);

        void CloseForcibly(Form target);
    }
}
