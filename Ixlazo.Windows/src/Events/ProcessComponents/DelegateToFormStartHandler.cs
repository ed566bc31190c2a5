/*
 * Supplies DelegateStartHandler with the form itself as the start handler, requiring the context's
 * TargetForm to implement IEventProcCompStartHandler.
 */
using System;
using Ixlazo.Utilities;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 処理の開始の委譲先がフォームになる場合の実装を提供するクラスです。
    /// </summary>
    public class DelegateToFormStartHandler : DelegateStartHandler
    {
        /// <summary>
        /// 開始要求用のインタフェースを取得します。
        /// </summary>
        /// <param name="context">イベント処理コンテキストです。</param>
        /// <returns>
        /// 開始要求用のインタフェースです。取得対象がない場合は<c>null</c>です。
        /// </returns>
        protected override IEventProcCompStartHandler GetStartHandler(EventProcessContext context)
        {
            var handler = context.TargetForm as IEventProcCompStartHandler;
            // A form that doesn't implement the interface causes InvalidOperationException here
            // instead of a null result. The message carries the form type, event id and process
            // name.
            if (handler == null)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorEventsInvalidPropertyNotSupportedType.GetMessage(
                        typeof(EventProcessContext),
                        "TargetForm",
                        typeof(IEventProcCompStartHandler),
                        context.TargetForm.GetType(),
                        context.ProcessInfo.EventId,
                        context.ProcessInfo.EventProcessName,
                        context.TargetForm.GetType()));
            }

            return handler;
        }
    }
}
