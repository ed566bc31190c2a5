using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Configuration;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象が非空か(null、空文字ではないか)を判定する<see cref="Validator"/>です。
    /// </summary>
    [ConfigurationElementType(typeof(RequiredValidatorData))]
    public class RequiredValidator : ValueValidator
    {
        /// <summary>
        /// 検証対象が非空かどうか判定する <see cref="RequiredValidator"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="tag">検証結果に付与するタグ情報</param>
        /// <param name="negated">true の場合は未入力(null、空文字)であることを検証する。false の場合は通常検証を行う。</param>
        public RequiredValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag, negated)
        {
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorRequiredValidatorInvalidInput.MessageTemplate; }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorRequiredValidatorIsRequired.MessageTemplate; }
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            // A value is present when it is not null and its string form is not empty. Normally a
            // missing value fails; when negated, a present value fails.
            bool hasValue = objectToValidate != null && !string.IsNullOrEmpty(objectToValidate.ToString());
            if (hasValue == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }
    }
}
