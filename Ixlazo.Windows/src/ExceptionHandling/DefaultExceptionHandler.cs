/*
 * Turns an exception raised in the Windows Forms client into a log entry and an error message for
 * the user, and reports it as handled. HandleException first unwraps a ControlInvocationException
 * to its OriginalInnerException. It then tests the type in a fixed order (server error, timeout,
 * communication failure, anything else) and passes the exception to the matching protected virtual
 * handler. Each handler writes to the shared static logger only when error logging is enabled,
 * then calls MessageNotifier.ShowErrorMessage with a resource message. Every handler returns true,
 * so the exception is always reported as handled. Subclasses can override any handler, or the
 * per-error formatting used for server errors.
 */
namespace Ixlazo.Windows.Forms.ExceptionHandling
{
    using System;
    using System.ServiceModel;
    using System.Text;
    using Ixlazo.Collections;
    using Ixlazo.ExceptionHandling;
    using Ixlazo.Logging;
    using Ixlazo.Windows.Forms.Events;
    using Ixlazo.Windows.Forms.MessageNotification;
    using Ixlazo.Windows.Forms.Properties;
    using Ixlazo.Windows.Forms.Threading;

    /// <summary>
    /// 例外ハンドラのデフォルト実装です。
    /// </summary>
    public class DefaultExceptionHandler : IExceptionHandler
    {
        // ロガー
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// デフォルトの例外処理をします。
        /// </summary>
        /// <remarks>
        /// 詳細は<see cref="IExceptionHandler"/>を参照してください。
        /// </remarks>
        public bool HandleException(Exception exceptionToHandle, string name)
        {
            var exception = exceptionToHandle;

            var controlInvokeException = exception as ControlInvocationException;
            if (controlInvokeException != null)
            {
                // Only one level of wrapping is removed. If OriginalInnerException is null, all
                // later casts fail and null reaches HandleOtherwiseException, which skips logging
                // but still shows the generic message.
                exception = controlInvokeException.OriginalInnerException;
            }

            // The server error is tested first, so if it would also match a later type it still
            // gets the detailed handling below.
            var serverException = exception as EventProcUnexpectedServerException;
            if (serverException != null)
            {
                // サーバサイドの予期しないエラーの場合
                return this.HandleServerException(serverException);
            }

            var timeoutException = exception as TimeoutException;
            if (timeoutException != null)
            {
                // 接続タイムアウトの場合。
                return this.HandleTimeoutException(timeoutException);
            }

            var commException = exception as CommunicationException;
            if (commException != null)
            {
                // 接続に関する予期しないエラーの場合。
                return this.HandleCommunicationException(commException);
            }

            // それ以外の予期しないエラーの場合
            return this.HandleOtherwiseException(exception);
        }

        /// <summary>
        /// EventProcUnexpectedServerExceptionが発生した場合の処理を定義します。
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <returns>常にtrueを返します。</returns>
        protected virtual bool HandleServerException(EventProcUnexpectedServerException exception)
        {
            // With no returned error entries there is nothing to expand, so the else branch logs
            // the exception's own Message and shows the plain server-error text.
            if (!ListUtility.IsEmpty(exception.Errors))
            {
                // 返却されたエラー情報を展開し、ログ出力および利用者への通知を行う。
                StringBuilder errMsg = new StringBuilder();

                // 利用者向けのエラーメッセージを作成
                errMsg.AppendLine(DisplayMessageResources.ExceptionHandlingUnexpectedServerErrorWithDetail.GetMessage());

                // エラー情報のエラーメッセージを連結
                foreach (var info in exception.Errors)
                {
                    // Each entry becomes its own line under the header, formatted by the
                    // overridable GetDetailErrorMessage.
                    errMsg.AppendLine(this.GetDetailErrorMessage(info));
                }

                if (_log.IsErrorEnabled)
                {
                    // The same built text is logged and shown to the user, so the log matches what
                    // appears on screen, with the exception attached for its stack trace.
                    _log.Error(errMsg.ToString(), exception);
                }
                MessageNotifier.ShowErrorMessage(errMsg.ToString());
            }
            else
            {
                if (_log.IsErrorEnabled)
                {
                    _log.Error(exception.Message, exception);
                }
                MessageNotifier.ShowErrorMessage(DisplayMessageResources.ExceptionHandlingUnexpectedServerError.GetMessage());
            }

            return true;
        }

        /// <summary>
        /// <see cref="TimeoutException"/>が発生した場合の処理を定義します。
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <returns>常にtrueを返します。</returns>
        protected virtual bool HandleTimeoutException(TimeoutException exception)
        {
            // Timeouts get a dedicated message, so the user can tell a slow connection from a
            // failed one.
            if (_log.IsErrorEnabled)
            {
                _log.Error(exception.Message, exception);
            }
            MessageNotifier.ShowErrorMessage(DisplayMessageResources.ExceptionHandlingCommunicationTimedOut.GetMessage());
            return true;
        }

        /// <summary>
        /// <see cref="CommunicationException"/>が発生した場合の処理を定義します。
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <returns>常にtrueを返します。</returns>
        protected virtual bool HandleCommunicationException(CommunicationException exception)
        {
            if (_log.IsErrorEnabled)
            {
                _log.Error(exception.Message, exception);
            }
            MessageNotifier.ShowErrorMessage(DisplayMessageResources.ExceptionHandlingCommunicationFailed.GetMessage());
            return true;
        }

        /// <summary>
        /// それ以外のエラーが発生した場合の処理を定義します。
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <returns>常にtrueを返します。</returns>
        protected virtual bool HandleOtherwiseException(Exception exception)
        {
            // The null check is needed only here, because this is the handler a null reaches after
            // unwrapping. The user message is shown even then.
            if (_log.IsErrorEnabled && exception != null)
            {
                _log.Error(exception.Message, exception);
            }
            MessageNotifier.ShowErrorMessage(DisplayMessageResources.ExceptionHandlingUnexpectedError.GetMessage());
            return true;
        }

        /// <summary>
        /// エラー情報からエラーメッセージを取得します。
        /// </summary>
        /// <remarks>
        /// サーバサイドの予期しない例外を報告する際に、サーバ側から返却されたエラー情報を
        /// 展開して、クライアント側でエラーメッセージを作成する際に使用します。
        /// </remarks>
        /// <param name="info">エラー情報</param>
        /// <returns>エラーメッセージ</returns>
        /// <seealso cref="HandleServerException"/>
        protected virtual string GetDetailErrorMessage(ErrorInfo info)
        {
            // The message is followed by the id in parentheses with no space. For example, Message
            // "Not found" and ErrorId "E01" produce "Not found(E01)".
            return info.Message + "(" + info.ErrorId + ")";
        }

    }
}
