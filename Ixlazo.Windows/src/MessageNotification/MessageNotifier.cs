/*
 * Shows an error message from any thread. It gets a displayer from the bootstrap container, or a
 * new MessageNotificationDisplayer when none is registered. The display then runs on the UI thread
 * of the first open form, or on the calling thread when no form is open. Form.ActiveForm is read
 * inside the delegate, on the thread that shows the dialog.
 */
using System.Windows.Forms;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Properties;
using Ixlazo.Windows.Forms.Threading;

namespace Ixlazo.Windows.Forms.MessageNotification
{
    /// <summary>
    /// 利用者にメッセージを通知する機能を提供します。
    /// </summary>
    /// <remarks>
    /// メッセージは起動用コンテナに登録された <see cref="IMessageNotificationDisplayer"/> で表示します。
    /// 登録されていない場合は <see cref="MessageNotificationDisplayer"/> を使用します。
    /// 表示は、表示中のフォームがあればそのUIスレッドで行うため、どのスレッドからでも呼び出せます。
    /// </remarks>
    public static class MessageNotifier
    {
        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="message">表示するメッセージ。</param>
        public static void ShowErrorMessage(string message)
        {
            IMessageNotificationDisplayer displayer = GetDisplayer();
            InvokeOnUIThread(new MethodInvoker(() =>
                displayer.ShowErrorMessage(Form.ActiveForm, message, DisplayResources.MessageDialogCaptionError)));
        }

        /// <summary>
        /// メッセージ表示を行うオブジェクトを起動用コンテナから取得します。
        /// </summary>
        /// <returns>メッセージ表示を行うオブジェクト。</returns>
        private static IMessageNotificationDisplayer GetDisplayer()
        {
            // A null result means no displayer is registered; the ?? below turns it into the
            // default one.
            IMessageNotificationDisplayer displayer = UnityContainerUtility.TryResolve<IMessageNotificationDisplayer>(
                UnityManager.GetBootstrapContainer());
            // 登録されていない場合は標準の表示機能を使用する
            return displayer ?? new MessageNotificationDisplayer();
        }

        /// <summary>
        /// 表示中のフォームのUIスレッドで処理を呼び出します。
        /// 表示中のフォームがない場合は、現在のスレッドで呼び出します。
        /// </summary>
        /// <param name="method">呼び出す処理。</param>
        private static void InvokeOnUIThread(MethodInvoker method)
        {
            FormCollection forms = Application.OpenForms;
            if (forms.Count == 0)
            {
                // With no open form there is no UI thread to marshal to, so the caller's thread
                // shows the dialog.
                method();
                return;
            }
            // The first open form serves only to find the UI thread. Invoke waits until the dialog
            // closes, and an exception from the displayer arrives wrapped in
            // ControlInvocationException.
            UIThreadInvoker.Invoke(forms[0], method);
        }
    }
}
