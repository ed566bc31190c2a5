/*
 * Checks a value's text with CaseCheckUtil.IsHankakuString. DoValidate skips null and empty
 * values, converts anything else with ToString, and logs a failure through the inherited
 * GetMessage when the check result equals Negated. The default message template for each mode
 * comes from ValidationMessageResources, and HankakuStringValidatorData links configuration files
 * to this class.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Configuration;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象の文字列が半角に適切かどうか判定する<see cref="Validator"/>です。
    /// </summary>
    [ConfigurationElementType(typeof(HankakuStringValidatorData))]
    public class HankakuStringValidator : ValueValidator
    {
        /// <summary>
        /// 検証対象文字列が半角に適切かどうか判定する <see cref="HankakuStringValidator"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="tag">検証結果に付与するタグ情報</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public HankakuStringValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag, negated)
        {
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorHankakuStringValidatorOtherStringRequired.MessageTemplate; }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorHankakuStringValidatorProperHankakuStringRequired.MessageTemplate; }
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            // Null and empty text log nothing in either mode, so a required value needs its own
            // check.
            if (objectToValidate == null ||
                string.IsNullOrEmpty(objectToValidate.ToString()))
                return;

            // Normal mode fails when IsHankakuString returns false; negated mode fails when it
            // returns true.
            if (IsHankakuString(objectToValidate.ToString()) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        /// <summary>
        /// 文字列が半角文字のみで出来ているかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>半角文字のみの場合は true</returns>
        protected virtual bool IsHankakuString(string str)
        {
            // Virtual, so a subclass can change the character rule while keeping DoValidate's
            // null/empty skip and negation handling.
            return CaseCheckUtil.IsHankakuString(str);
        }
    }
}
