/*
 * Turns a service exception into a typed FaultException<IxlazoSoapFault> and throws it, so
 * HandleException never returns normally. A WCF validation fault becomes a ValidationFailure fault
 * with one VALIDATION_ERROR entry per detail. A BizLogicException keeps its error ids, joined
 * arguments and messages under a type mapped by GetIxlazoSoapFaultErrorType. Any other exception
 * becomes a fault with a single SYSTEM_ERROR entry taken from resources. Every reason text uses
 * ReasonTextCulture, and DefaultErrorHandler.ProvideFault catches this fault type to build the
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;
using Ixlazo.BizLogic;
using Ixlazo.ExceptionHandling;
using Ixlazo.ServiceModel;
using Ixlazo.Server.ServiceModel.Properties;

namespace Ixlazo.Server.ServiceModel.ExceptionHandling
{
    /// <summary>
    /// 間接ハンドラとして、ServiceModel公開時に使用される、レスポンス例外ハンドラに対する既定の実装を提供します。
    /// </summary>
    public class DefaultResponseExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// 入力チェックエラーエラーID
        /// </summary>
        private const string ValidationErrorId = "VALIDATION_ERROR";

        /// <summary>
        /// システムエラーエラーID
        /// </summary>
        private const string SystemErrorId = "SYSTEM_ERROR";

        /// <summary>
        /// 例外の種類に応じて、クライアントへ返却する<see cref="FaultException{T}"/>を作成しスローします。
        /// </summary>
        /// <param name="exceptionToHandle">処理対象の例外情報。</param>
        /// <param name="name">ハンドラ名。</param>
        /// <returns>例外を再送する場合はfalse。</returns>
        public bool HandleException(Exception exceptionToHandle, string name)
        {
            // Step 1 - 入力チェックエラーであるかの判定。
            FaultException<ValidationFault> validationException = 
                exceptionToHandle as FaultException<ValidationFault>;

            // Step 2 - 入力チェックエラーであった場合、入力チェックエラー用の例外の作成を行う。
            if (validationException != null)
            {
                // Throwing, not returning, is how the fault leaves this handler;
                // DefaultErrorHandler.ProvideFault catches exactly this exception type.
                throw CreateValidationFaultException(validationException);
            }

            // Step 3 - 検証対象の例外が業務エラーの場合、業務エラー用の例外の作成を行う。
            BizLogicException bizLogicException = exceptionToHandle as BizLogicException;
            // Checked only after the WCF validation case. A BizLogicException with ErrorType
            // "ValidationFailure" still lands here and gets its type and reason from
            // GetIxlazoSoapFaultErrorType.
            if (bizLogicException != null)
            {
                throw CreateBizLogicFaultException(bizLogicException);
            }

            // Step 4 - 予期していないエラーの場合、予期していないエラー用の例外の作成を行う。
            throw CreateUnexpectedFaultException(exceptionToHandle);
        }

        /// <summary>
        /// 入力チェックエラーの例外から、クライアントへ返却する例外を作成します。<br/>
        /// 以下仕様の<see cref="FaultException{T}"/>を作成します。<br/>
        /// ・Reason：<see cref="ReasonTextCulture"/>に対応した入力チェックエラーのメッセージを設定。<br/>
        /// ・Detail：入力チェックエラーで指定されたエラーメッセージの一覧を設定。<br/>
        /// </summary>
        /// <param name="exception">元の例外情報。</param>
        /// <returns>元の例外情報をラップした例外。</returns>
        protected virtual FaultException<IxlazoSoapFault> CreateValidationFaultException(
            FaultException<ValidationFault> exception)
        {
            // Only each ValidationDetail's Message is copied, with id VALIDATION_ERROR and empty
            // arguments. An empty Details list gives a fault with no entries.
            ValidationFault detail = exception.Detail;
            List<IxlazoSoapFaultErrorMessage> errorMessages =
                new List<IxlazoSoapFaultErrorMessage>();

            // 入力チェックエラーで指定されたエラーメッセージの一覧を設定
            foreach (ValidationDetail message in detail.Details)
            {
                // Every entry has the same id, so a client can tell the messages apart only by
                // their text.
                errorMessages.Add(new IxlazoSoapFaultErrorMessage(ValidationErrorId, string.Empty,
                                                                      message.Message));
            }

            // The literal "ValidationFailure" matches what GetIxlazoSoapFaultErrorType
            // returns, so clients see both validation paths alike. BizLogicErrorType is null on
            // this path.
            var ixlazoSoapFault = new IxlazoSoapFault("ValidationFailure", null,
                                                              errorMessages);
            // The reason is the fixed validation message from resources, separate from the
            // individual detail messages.
            var faultReason = new FaultReason(
                new FaultReasonText(
                    DisplayMessageResources.ServiceModelValidationFailed
                                                  .GetMessage(), this.ReasonTextCulture));

            // The returned exception is thrown by HandleException, not by this method, so
            // subclasses overriding it only build the fault.
            return new FaultException<IxlazoSoapFault>(ixlazoSoapFault, faultReason);
        }

        /// <summary>
        /// 業務エラーの例外から、クライアントへ返却する例外を作成します。<br/>
        /// 以下仕様の<see cref="FaultException{T}"/>を作成する。<br/>
        /// ・BizLogicErrorType：BizLogicException.ErrorType(*5)を設定。<br/>
        /// ・Reason：<see cref="ReasonTextCulture"/>に対応したメッセージを持つエラーメッセージを設定。<br/>
        /// ・Detail：例外にて指定されたエラーメッセージの一覧を設定。<br/>
        /// (*5)詳細は本クラス内のメソッド<see cref="GetIxlazoSoapFaultErrorType"/>参照<br/>
        /// </summary>
        /// <param name="exception">元の例外情報。</param>
        /// <returns>元の例外情報をラップした例外。</returns>
        protected virtual FaultException<IxlazoSoapFault> CreateBizLogicFaultException(
            BizLogicException exception)
        {
            // Each ErrorInfo gives one entry with its id, its arguments joined into one string by
            // IxlazoSoapFaultUtility.JoinArguments, and its message. An exception with no errors
            // gives a fault with no entries.
            List<IxlazoSoapFaultErrorMessage> messages = new List<IxlazoSoapFaultErrorMessage>();

            // 例外にて指定されたエラーメッセージを設定
            foreach (ErrorInfo error in exception.Errors)
            {
                messages.Add(new IxlazoSoapFaultErrorMessage(
                                 error.ErrorId, IxlazoSoapFaultUtility.JoinArguments(error.Arguments),
                                 error.Message));
            }

            // The mapped type drives both the fault's type field and the choice of reason message
            // below, so the two always agree.
            string errorType = GetIxlazoSoapFaultErrorType(exception);

            // The exception's BizLogicErrorType is passed through unchanged, whereas the WCF
            // validation path passes null.
            var ixlazoSoapFault = new IxlazoSoapFault(
                errorType, exception.BizLogicErrorType, messages);

            string reasonMessage;
            // For example, ErrorType "ValidationFailure" gets the validation reason text, while
            // ErrorType null or "Conflict" maps to "BizLogicFailure" and gets the business-failure
            // text.
            if (string.Equals("ValidationFailure", errorType))
            {
                // エラータイプが「入力チェックエラー」の場合は、定型の入力チェックエラー用のメッセージを設定
                reasonMessage = DisplayMessageResources.ServiceModelValidationFailed.GetMessage();
            }
            else
            {
                // エラータイプが「入力チェックエラー以外」の場合は、定型のビジネスロジック失敗エラー用のメッセージを設定
                reasonMessage = DisplayMessageResources.ServiceModelBizLogicFailed.GetMessage();
            }

            var faultReason = new FaultReason(new FaultReasonText(reasonMessage,
                                                                  this.ReasonTextCulture));
            // The fault's culture comes from ReasonTextCulture, the same rule used on the other
            // two paths.
            return new FaultException<IxlazoSoapFault>(ixlazoSoapFault, faultReason);
        }

        /// <summary>
        /// IxlazoSoapFaultに設定するerrorTypeを変換します。<br/>
        /// BizLogicErrorTypeが、ValidationFailureの場合は、ValidationFailure、それ以外の場合は、BizLogicFailureを返却します。<br/>
        /// ・errorTypeの仕様については、以下の通りです。<br/>
        /// ・BizLogicFailure：業務チェックエラー、排他エラー等。<br/>
        /// ・ValidationFailure：入力チェックエラー<br/>
        /// </summary>
        /// <param name="exception">業務エラー発生ハンドラによって入力された例外。</param>
        /// <returns>リクエスト／レスポンスエラー記述用エラータイプ。</returns>
        protected virtual string GetIxlazoSoapFaultErrorType(BizLogicException exception)
        {
            // The string switch is exact and case-sensitive. Only the literal "ValidationFailure"
            // keeps that type; null, "BizLogicFailure" and any other value, such as
            // "validationfailure", all become "BizLogicFailure".
            switch (exception.ErrorType)
            {
                case "BizLogicFailure":
                case null:
                default:
                    return "BizLogicFailure";
                case "ValidationFailure":
                    return "ValidationFailure";
            }
        }

        /// <summary>
        /// 予期していないエラーから、クライアントへ返却する例外を作成します。
        /// 以下仕様の<see cref="FaultException{T}"/>を作成する。
        /// ・Reason：<see cref="ReasonTextCulture"/>に対応したメッセージを持つエラーメッセージ（*6--A）。
        /// ・Detail：エラーメッセージ（*6--A）。
        /// （*6--A）：<see cref="DisplayMessageResources.ServiceModelUnexpectedError"/>のメッセージリソース
        /// </summary>
        /// <param name="exception">業務エラー発生ハンドラによって入力された例外。</param>
        /// <returns>元の例外情報をラップした例外。</returns>
        protected virtual FaultException<IxlazoSoapFault> CreateUnexpectedFaultException(
            Exception exception)
        {
            // The parameterless constructor is used, so only ErrorMessages is filled and no error
            // type is set.
            IxlazoSoapFault ixlazoSoapFault = new IxlazoSoapFault();
            // The entry's message and the reason below read the same resource, so the client sees
            // one fixed text whatever the original exception was.
            ixlazoSoapFault.ErrorMessages.Add(new IxlazoSoapFaultErrorMessage(
                                                      SystemErrorId,
                                                      string.Empty,
                                                      DisplayMessageResources.ServiceModelUnexpectedError.GetMessage()));

            var faultReason =
                new FaultReason(
                    new FaultReasonText(DisplayMessageResources.ServiceModelUnexpectedError.GetMessage(),
                                        this.ReasonTextCulture));

            return new FaultException<IxlazoSoapFault>(ixlazoSoapFault, faultReason);
        }

        /// <summary>
        /// ServiceModel公開時に使用される、Faultタグとして返却するメッセージのロケールを返却します。<br/>
        /// 明示的にカルチャを設定していない場合は、現在スレッドのカルチャを返却します。<br/>
        /// </summary>
        protected virtual CultureInfo ReasonTextCulture
        {
            get
            {
                // The message resource manager's culture wins when set. Only when it is null does
                // the current thread culture apply, so a manager culture of ja-JP overrides a
                // thread culture of en-US.
                CultureInfo cultureInfo = DisplayMessageResources.Manager.Culture;
                if (cultureInfo == null)
                {
                    cultureInfo = CultureInfo.CurrentCulture;
                }
                return cultureInfo;
            }
        }
    }
}
