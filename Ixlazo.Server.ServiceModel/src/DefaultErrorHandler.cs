/*
 * Connects IXLAZO exception handling to WCF's error handler hook. HandleError passes the exception
 * to ExceptionManager under one handler name and returns its result. ProvideFault passes it under
 * a second name and turns a thrown FaultException<IxlazoSoapFault> into the outgoing fault
 * message.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Ixlazo.ExceptionHandling;
using Ixlazo.ServiceModel;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// ServiceModel公開用のエラーハンドラに対する既定の実装を提供します。
    /// </summary>
    public class DefaultErrorHandler : IErrorHandler
    {
        /// <summary>
        /// 例外データをIXLAZO例外ハンドリング拡張に送信します。
        /// </summary>
        /// <param name="error">例外情報。</param>
        /// <returns>例外ハンドリング拡張による処理結果。</returns>
        public bool HandleError(Exception error)
        {
            // The flag from the handler chain configured for this name goes back to WCF unchanged.
            bool result = ExceptionManager
                .HandleException(error, "ServiceModelErrorHandlerHandleError");
            return result;
        }

        /// <summary>
        /// 例外データをIXLAZO例外ハンドリング拡張に送信します。
        /// </summary>
        /// <param name="error">例外情報。</param>
        /// <param name="version">SOAPバージョンを表す情報。</param>
        /// <param name="fault">SOAPエラー情報。</param>
        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // Only FaultException<IxlazoSoapFault> is caught. If the handlers return normally,
            // fault keeps the message WCF passed in, and any other exception leaves this method.
            try
            {
                ExceptionManager
                    .HandleException(error, "ServiceModelErrorHandlerProvideFault");
            }
            catch (FaultException<IxlazoSoapFault> soapFaultException)
            {
                MessageFault messageFault = soapFaultException.CreateMessageFault();

                // The replacement message reuses the action already on the current operation
                // context's outgoing headers.
                string action = OperationContext.Current.OutgoingMessageHeaders.Action;
                fault = Message.CreateMessage(version, messageFault, action);
            }
        }

    }
}
