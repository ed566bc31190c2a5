/*
 * Supplies the progress handler for DelegateProgressChangedHandler by casting the context's target
 * form to IEventProcCompProgressChangedHandler; the base class's HandleProgressChanged checks the
 * context first and then forwards the progress arguments to the handler returned here, which is
 * the form itself.
 */
using System;
using System.Windows.Forms;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 画面機能に対してBackgroundWorkerのバックグラウンド処理の進捗の変更に
    /// 必要な処理を委譲する実装クラスです。
    /// </summary>
    public class DelegateToFormProgressChangedHandler : DelegateProgressChangedHandler
    {
        #region プロパティ

        /// <summary>
        /// <see cref="EventProcessContext.TargetForm"/>から
        /// <see cref="IEventProcCompProgressChangedHandler"/>を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>ターゲットフォームに設定されている
        /// <see cref="IEventProcCompProgressChangedHandler"/>。</returns>
        /// <exception cref="InvalidOperationException">
        /// ターゲットフォームが<see cref="IEventProcCompProgressChangedHandler"/>を
        /// 実装していない場合。
        /// </exception>
        protected override IEventProcCompProgressChangedHandler GetProgressChangedHandler(EventProcessContext context)
        {
            // The base class has already rejected a null TargetForm before calling this, so a null
            // result here only means the form lacks the interface.
            IEventProcCompProgressChangedHandler handler = 
                context.TargetForm as IEventProcCompProgressChangedHandler;
            if (handler == null)
            {
                // The message names the interface, the form type, the event ID and the process
                // name so the event definition involved can be identified.
                throw new InvalidOperationException(
                    MessageResources.ErrorEventsInvalidPropertyNotSupportedType.GetMessage(
                        typeof(EventProcessContext),
                        "TargetForm",
                        typeof(IEventProcCompProgressChangedHandler),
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
