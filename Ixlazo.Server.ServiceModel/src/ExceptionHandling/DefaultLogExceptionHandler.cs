/*
 * Logs a service exception according to its kind and reports it handled in every case. WCF
 * validation faults are not logged. A business error whose type is not ValidationFailure writes
 * each of its errors at WARN. Anything else is logged at ERROR with the handler name and the
 * exception.
 */
using System;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;
using Ixlazo.BizLogic;
using Ixlazo.Logging;
using Ixlazo.ExceptionHandling;
using Ixlazo.ServiceModel;
using Ixlazo.Collections;

namespace Ixlazo.Server.ServiceModel.ExceptionHandling
{
    /// <summary>
    /// 間接ハンドラとして、ServiceModel公開時に使用される、ログハンドラに対する既定の実装を提供します。
    /// </summary>
    public class DefaultLogExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// A single static logger is shared by all instances.
        /// </summary>
        private static ILogger log = LogManager.GetLogger();

        /// <summary>
        /// 例外の種類に応じて、ログを出力します。
        /// </summary>
        /// <param name="exceptionToHandle">処理対象の例外情報。</param>
        /// <param name="name">ハンドラ名。</param>
        /// <returns>例外を再送する場合はfalse。</returns>
        public bool HandleException(Exception exceptionToHandle, string name)
        {
            // Step 1 - 入力チェックエラーの場合、ログを出力せずに処理終了
            if (exceptionToHandle is FaultException<ValidationFault>)
            {
                return true;
            }

            // Step 2 - 業務エラーの場合、WARNログにメッセージを出力後（*1）、処理終了
            var bizLogicException = exceptionToHandle as BizLogicException;
            // A BizLogicException whose ErrorType is exactly "ValidationFailure" skips this branch
            // and is logged at ERROR in Step 3.
            if (bizLogicException != null && 
                !"ValidationFailure".Equals(bizLogicException.ErrorType))
            {
                if (log.IsWarnEnabled)
                {
                    // Each error becomes one line of message followed by id in parentheses. For
                    // example, message "Stock short" with id "E001" is logged as "Stock
                    // short(E001)".
                    bizLogicException.Errors.ForEach(
                        error => log.Warn(error.Message + "(" + error.ErrorId + ")"));
                }
                return true;
            }

            // Step 3 - 予期していないエラーの場合、ERRORログに全てのスタックトレース情報を出力する。
            if (log.IsErrorEnabled)
                log.Error(name, exceptionToHandle);
            // All three paths return true, so this handler never asks for the exception to be
            // rethrown.
            return true;
        }
    }
}
