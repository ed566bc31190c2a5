/*
 * Checks that a value's text has the shape of an http or https URL by matching it against a single
 * shared regular expression. DoValidate skips null and empty values, converts the rest with
 * ToString, and logs a failure when the match result equals Negated. UrlValidatorData links
 * configuration files to this class.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo;
using Ixlazo.Validation.Configuration;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象がURL形式に適切かどうか判定する<see cref="Validator"/>です。
    /// </summary>
    [ConfigurationElementType(typeof(UrlValidatorData))]
    public class UrlValidator : ValueValidator
    {
        /// <summary>
        /// 検証対象がURL形式に適切かどうか判定する <see cref="UrlValidator"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="tag">検証結果に付与するタグ情報</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public UrlValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag, negated)
        {
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorUrlValidatorOtherStringRequired.MessageTemplate; }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorUrlValidatorProperUrlFormatRequired.MessageTemplate; }
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            if (objectToValidate == null ||
                string.IsNullOrEmpty(objectToValidate.ToString()))
                return;
            // Normal mode fails on a string that does not match; negated mode fails on one that
            // does.
            if (IsUrl(objectToValidate.ToString()) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }
        /// <summary>
        /// Anchored at both ends. It requires the scheme http or https in any letter case, then
        /// "://", then a host of one or more characters other than ':' and '/'. An optional ':'
        /// followed by digits gives the port, and an optional path must start with '/'. A port
        /// colon with no digits, or any other scheme, does not match.
        /// </summary>
        private static readonly Regex _urlRegex = new Regex(@"^([hH][tT][tT][pP][sS]?)://([^:/]+)(?::(\d+))?(/.*)?$");

        /// <summary>
        /// 文字列がURL形式かどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>URL形式の場合は true</returns>
        protected virtual bool IsUrl(string str)
        {
            return _urlRegex.IsMatch(str);
        }
    }
}
