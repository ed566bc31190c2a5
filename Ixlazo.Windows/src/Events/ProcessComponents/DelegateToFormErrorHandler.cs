/*
 * Supplies the error handler for the DelegateErrorHandler base by casting the context's target
 * form to IEventProcCompErrorHandler, so a form handles its own event-process exceptions by
 * implementing that interface.
 */
using System;
using System.Windows.Forms;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 画面機能に対して例外ハンドリングを委譲する実装クラスです。
    /// </summary>
    public class DelegateToFormErrorHandler : DelegateErrorHandler
    {
        #region プロパティ

        /// <summary>
        /// <see cref="EventProcessContext.TargetForm"/>から
        /// <see cref="IEventProcCompErrorHandler"/>を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>ターゲットフォームに設定されている
        /// <see cref="IEventProcCompErrorHandler"/>。</returns>
        /// <exception cref="InvalidOperationException">
        /// ターゲットフォームが<see cref="IEventProcCompErrorHandler"/>を
        /// 実装していない場合。
        /// </exception>
        protected override IEventProcCompErrorHandler GetErrorHandler(EventProcessContext context)
        {
            // The form itself is returned as the handler; a form that does not implement the
            // interface fails with InvalidOperationException naming the interface, the form type,
            // the event ID and the process name.
            IEventProcCompErrorHandler handler = context.TargetForm as IEventProcCompErrorHandler;
            if (handler == null)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorEventsInvalidPropertyNotSupportedType.GetMessage(
                        typeof(EventProcessContext),
                        "TargetForm",
                        typeof(IEventProcCompErrorHandler),
                        context.TargetForm.GetType(),
                        context.ProcessInfo.EventId,
                        context.ProcessInfo.EventProcessName,
                        context.TargetForm.GetType()));
            }

            return handler;
        }

        #endregion
    }
}
