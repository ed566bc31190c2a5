/*
 * Wraps Enterprise Library's ContainsCharactersValidator so that a null or empty string passes
 * without any check, and any other string gets the base check unchanged. The
 * ConfigurationElementType attribute ties it to ContainsCharactersValidatorExData for instances
 * built from configuration. Its default messages come from ValidationMessageResources, chosen by
 * whether the ContainsCharacters mode is All.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Configuration;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象の文字列に指定した文字が含まれているかを判定する<see cref="ContainsCharactersValidator"/>です。
    /// </summary>
    /// <remarks>
    /// 継承元の<see cref="ContainsCharactersValidator"/>と異なり、文字列が<see langword="null" />または空文字列であれば
    /// 検証を通過させ、それ以外の場合には継承元と同じ検証を行います。
    /// </remarks>
    [ConfigurationElementType(typeof(ContainsCharactersValidatorExData))]
    public class ContainsCharactersValidatorEx : ContainsCharactersValidator
    {
        /// <summary>
        /// <see cref="ContainsCharactersValidatorEx"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="characterSet">検証する文字列</param>
        /// <param name="containsCharacters">いずれかの文字(Any)、全ての文字(All)のどちらを含むかを指定する</param>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public ContainsCharactersValidatorEx(string characterSet, ContainsCharacters containsCharacters, string messageTemplate, bool negated)
            : base(characterSet, containsCharacters, messageTemplate, negated)
        {
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get
            {
                // In negated mode, All picks AllStringNotRequired, and every other mode, Any
                // included, picks AnyOtherStringNotRequired.
                return (ContainsCharacters == ContainsCharacters.All) ?
                    ValidationMessageResources.ErrorContainsValidatorAllStringNotRequired.MessageTemplate :
                    ValidationMessageResources.ErrorContainsValidatorAnyOtherStringNotRequired.MessageTemplate;
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get
            {
                // Normal mode splits the same way: All gives AllStringRequired, and any other mode
                // gives AnyStringRequired.
                return (ContainsCharacters == ContainsCharacters.All) ?
                    ValidationMessageResources.ErrorContainsValidatorAllStringRequired.MessageTemplate :
                    ValidationMessageResources.ErrorContainsValidatorAnyStringRequired.MessageTemplate;
            }
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // This runs ahead of the empty-string return, so validationResults is checked on every
            // call, even when nothing else is.
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            // Null or empty input passes before the characters are checked, in both modes.
            if (string.IsNullOrEmpty(objectToValidate))
            {
                // Returning adds no result, which counts as a pass. With negated set, empty input
                // still passes, because the base's negated check is never reached.
                return;
            }

            // Non-empty input gets the base result unchanged. For example, "abc" against the set
            // "xz" in Any mode fails, since the two share no character.
            base.DoValidate(objectToValidate, currentTarget, key, validationResults);
        }
    }
}
