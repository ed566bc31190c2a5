/*
 * Supplies the completion handler by casting the context's target form, so a form that implements
 * IEventProcCompCompletionHandler gets the completion callback itself. A form that does not
 * implement it makes this lookup throw InvalidOperationException.
 */
using System;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 画面機能に対して完了時の後始末に必要な処理を委譲する実装クラスです。
    /// </summary>
    public class DelegateToFormCompletionHandler : DelegateCompletionHandler
    {
        #region プロパティ

        /// <summary>
        /// <see cref="EventProcessContext.TargetForm"/>から
        /// <see cref="IEventProcCompCompletionHandler"/>を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>ターゲットフォームに設定されている
        /// <see cref="IEventProcCompCompletionHandler"/>。</returns>
        /// <exception cref="InvalidOperationException">
        /// ターゲットフォームが<see cref="IEventProcCompCompletionHandler"/>を
        /// 実装していない場合。
        /// </exception>
        protected override IEventProcCompCompletionHandler GetCompletionHandler(EventProcessContext context)
        {
            // The as cast yields null rather than throwing when the form does not implement the
            // interface.
            IEventProcCompCompletionHandler handler =
                context.TargetForm as IEventProcCompCompletionHandler;
            if (handler == null)
            {
                // The message receives the context type, the property name, the required
                // interface, the form's type, the event ID and the process name. TargetForm and
                // ProcessInfo are dereferenced without a check, so both must be non-null here.
                throw new InvalidOperationException(
                    MessageResources.ErrorEventsInvalidPropertyNotSupportedType.GetMessage(
                        typeof(EventProcessContext),
                        "TargetForm",
                        typeof(IEventProcCompCompletionHandler),
                        context.TargetForm.GetType(),
                        context.ProcessInfo.EventId,
                        context.ProcessInfo.EventProcessName,
                        context.TargetForm.GetType()));
            }

            // Returns the form itself, cast to the interface.
            return handler;
        }

        #endregion
    }
}
