/*
 * Default error handling for an event process. A cancelled run shows an information message and
 * counts as handled. An exception raised on the UI thread and wrapped in
 * ControlInvocationException is unwrapped only to decide its type. An
 * EventProcInterruptedException ends quietly as handled. Anything else goes to ExceptionManager
 * under the "EventProcess" policy, and its answer is returned. Under the interface contract, false
 * makes the process rethrow.
 */
using System;
using Ixlazo.ExceptionHandling;
using Ixlazo.Windows.Forms.MessageNotification;
using Ixlazo.Windows.Forms.Properties;
using Ixlazo.Windows.Forms.Threading;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// イベント処理における例外処理のデフォルトの実装クラスです。
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    /// <item><description>キャンセルされた場合は、中断されたことを通知します。</description></item>
    /// <item><description><see cref="EventProcInterruptedException"/>の場合は、何もせずに処理を終えます。</description></item>
    /// <item><description>それ以外の場合は、例外処理ポリシー <see cref="ExceptionPolicyName"/> で
    /// <see cref="ExceptionManager"/>に処理を委ねます。</description></item>
    /// </list>
    /// </remarks>
    public class DefaultErrorHandler : IEventProcCompErrorHandler
    {
        /// <summary>
        /// 例外処理ポリシー名です。
        /// </summary>
        public const string ExceptionPolicyName = "EventProcess";

        /// <summary>
        /// 例外の処理を実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="result">例外発生前のイベント処理結果。</param>
        /// <param name="exception">処理中に発生した例外。</param>
        /// <returns>例外を処理した場合は true。</returns>
        public bool HandleException(EventProcessContext context, EventProcessResult result, Exception exception)
        {
            // result is not checked, yet result.Cancelled is read below, so callers must pass a
            // non-null result.
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("exception", exception);

            // キャンセルかどうかは、イベント処理が結果に設定済み
            if (result.Cancelled)
            {
                // Virtual, so a derived class can change or suppress the notice.
                ShowCanceledMessage(context);
                // True tells the process the exception is handled and must not be rethrown.
                return true;
            }

            // 画面スレッドで発生した例外は、元の例外で判定する
            Exception cause = exception;
            // Only the type test uses the unwrapped cause. ExceptionManager still receives the
            // original exception.
            ControlInvocationException invocationException = exception as ControlInvocationException;
            // A wrapper without an original inner exception stays as its own cause.
            if (invocationException != null && invocationException.OriginalInnerException != null)
            {
                cause = invocationException.OriginalInnerException;
            }

            // 処理を継続できない場合は、通知せずに終える
            if (cause is EventProcInterruptedException)
            {
                // Handled with no message, so the user sees nothing.
                return true;
            }

            // The wrapper, not the cause, is passed here. A false result is returned as is, which
            // makes the process rethrow.
            return ExceptionManager.HandleException(exception, ExceptionPolicyName);
        }

        /// <summary>
        /// イベント処理が中断されたことを通知する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        protected virtual void ShowCanceledMessage(EventProcessContext context)
        {
            // A new displayer is made for each notice, and the target form is its owner.
            new MessageNotificationDisplayer().ShowInformationMessage(
                context.TargetForm,
                DisplayResources.EventsCanceledDialogMessage,
                DisplayResources.MessageDialogCaptionInformation);
        }
    }
}
