using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ixlazo.Validation;
using Ixlazo.Validation.Configuration;

namespace Ixlazo.Validation.Validators {
    /// <summary>
    /// <para>指定半角英数字のみで構成された文字列であるかを検証する<see
    /// cref="Microsoft.Practices.EnterpriseLibrary.Validation.Validators.ValueValidator" />。</para>
    /// <para>半角英数字 /[A-Za-z0-9]+/</para>
    /// </summary>
    /// <remarks>
    /// <para>検証対象は文字列表現で検証されます。<see langword="null" />または空文字列は検証を行いません。</para>
    /// </remarks>
    /// <seealso cref="Microsoft.Practices.EnterpriseLibrary.Validation.Validators.ValueValidator"/>
    [ConfigurationElementType(typeof(AlphaNumericStringValidatorData))]
    public class AlphaNumericStringValidator:ValueValidator {
        /// <summary>
        ///<para><see cref="AlphaNumericStringValidator" />クラスの新しいインスタンスを作成する</para>
        ///</summary>
        /// <param name="messageTemplate">
        /// 検証が失敗したときに出力されるメッセージの書式
        /// </param>
        /// <param name="tag">
        /// 検証に失敗した場合に出力されるメッセージに含まれるタグを指定した文字列
        /// </param>
        /// <param name="negated">検証する式が否定される</param>
        public AlphaNumericStringValidator(string messageTemplate, string tag, bool negated)
        : base(messageTemplate, tag, negated) {
        }

        /// <summary>
        /// <para>Attribute の NegateMessageTemplate 属性で設定される既定のエラーメッセージを取得する</para>
        /// </summary>
        protected override string DefaultNegatedMessageTemplate {
            get { return Ixlazo.Validation.Properties.ValidationMessageResources.ErrorAlphaNumericStringValidatorOtherStringRequired.MessageTemplate; }
        }

        /// <summary>
        /// <para>Attribute の MessageTemplate 属性で設定される既定のエラーメッセージを取得する</para>
        /// </summary>
        protected override string DefaultNonNegatedMessageTemplate {
            get { return Ixlazo.Validation.Properties.ValidationMessageResources.ErrorAlphaNumericStringValidatorProperAlphaNumericRequired.MessageTemplate; }
        }

        /// <summary>
        /// <para>検証を行うメソッド</para>
        /// </summary>
        /// <param name="objectToValidate">検証するターゲットオブジェクト</param>
        /// <param name="currentTarget">検証の際に親オブジェクト</param>
        /// <param name="key">ターゲットオブジェクトのタグ</param>
        /// <param name="validationResults">検証結果が返却される<see
        /// cref="Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults" />オブジェクト</param>
        /// <remarks>
        /// 検証に失敗した場合に<see
        /// cref="Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults" />オブジェクトに結果を追加します。
        /// </remarks>
        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults) {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);
            // A null value, or one whose string form is empty, passes without any check.
            if(objectToValidate == null || string.IsNullOrEmpty(objectToValidate.ToString())) {
                return;
            }
            // An error is logged when the result equals Negated. Normally this means a string that
            // is not alphanumeric fails. When negated, a string that is alphanumeric fails
            // instead.
            if(IsAlphaNumericString(objectToValidate.ToString()) == this.Negated) {
                LogValidationResult(validationResults, this.GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        /// <summary>
        /// <para>文字列を許可された半角英数字文字種のみで構成されているかの確認を行う</para>
        /// </summary>
        /// <param name="str">
        /// 検証を行う半角英数字文字種のみで構成されているかを検証する文字列
        /// </param>
        /// <remarks>
        /// <para>文字列に含まれる半角英数字文字種のみで構成されていれば<see
        /// langword="true" />を、半角英数字文字種のみで構成されていなければ<see
        /// langword="false" />を返却します。</para>
        /// </remarks>
        protected virtual bool IsAlphaNumericString(string str) {
            // Subclasses can override this method to change the allowed character set while
            // keeping the null and empty handling and the negation logic.
            return CaseCheckUtil.IsAlphaNumericString(str);
        }
    }
}
