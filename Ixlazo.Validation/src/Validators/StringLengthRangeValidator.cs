/*
 * Checks that a value's character count lies within an integer range. DoValidate skips null and
 * empty values and passes the length of the ToString text to TypeRangeValidator<int>, which
 * applies the bounds, bound types and negation. The two default-template properties pick a message
 * resource for the exact pair of lower and upper boundary types. StringLengthRangeValidatorData
 * links configuration files to this class.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Configuration;
using System.Globalization;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象の文字列が指定された長さ範囲内かどうかを判定する<see cref="Validator"/>です。
    /// </summary>
    [ConfigurationElementType(typeof(StringLengthRangeValidatorData))]
    public class StringLengthRangeValidator : TypeRangeValidator<int>
    {

        /// <summary>
        /// Builds the switch key from the two boundary type names, lower first; for example,
        /// Inclusive and Exclusive give "Inclusive_Exclusive".
        /// </summary>
        private const string PATTERN_FORMAT = "{0}_{1}";
        /// <summary>
        /// <see cref="StringLengthRangeValidator"/>のインスタンスを初期化します。
        /// </summary>
        /// <param name="lowerBound">下限値</param>
        /// <param name="lowerBoundType">下限値の型</param>
        /// <param name="upperBound">上限値</param>
        /// <param name="upperBoundType">上限値の型</param>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public StringLengthRangeValidator(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            :
            base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, negated)
        {
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get
            {
                // The key is recomputed on every read from LowerBoundType and UpperBoundType, so
                // the chosen template always follows the bounds this instance was built with.
                string patternKey = string.Format(CultureInfo.InvariantCulture, PATTERN_FORMAT, LowerBoundType.ToString(), UpperBoundType.ToString());
                string mt = null;
                // Each case selects the negated message for one boundary pair; any key that no
                // case matches falls back to the base class's negated template.
                switch (patternKey)
                {
                    case IgnoreInclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateIgInCharacter.MessageTemplate;
                        break;

                    case IgnoreExclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateIgExCharacter.MessageTemplate;
                        break;

                    case InclusiveIgnore:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateInIgCharacter.MessageTemplate;
                        break;

                    case InclusiveInclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateInInCharacter.MessageTemplate;
                        break;

                    case InclusiveExclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateInExCharacter.MessageTemplate;
                        break;

                    case ExclusiveIgnore:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateExIgCharacter.MessageTemplate;
                        break;

                    case ExclusiveInclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateExInCharacter.MessageTemplate;
                        break;

                    case ExclusiveExclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNegateExExCharacter.MessageTemplate;
                        break;

                    default:
                        mt = base.DefaultNegatedMessageTemplate;
                        break;
                }

                return mt;
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get
            {
                // Uses the same key and the same cases as the negated property, but chooses the
                // non-negated message resources.
                string patternKey = string.Format(CultureInfo.InvariantCulture, PATTERN_FORMAT, LowerBoundType.ToString(), UpperBoundType.ToString());
                string mt = null;
                switch (patternKey)
                {
                    case IgnoreInclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateIgInCharacter.MessageTemplate;
                        break;

                    case IgnoreExclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateIgExCharacter.MessageTemplate;
                        break;

                    case InclusiveIgnore:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateInIgCharacter.MessageTemplate;
                        break;

                    case InclusiveInclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateInInCharacter.MessageTemplate;
                        break;

                    case InclusiveExclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateInExCharacter.MessageTemplate;
                        break;

                    case ExclusiveIgnore:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateExIgCharacter.MessageTemplate;
                        break;

                    case ExclusiveInclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateExInCharacter.MessageTemplate;
                        break;

                    case ExclusiveExclusive:
                        mt = ValidationMessageResources.ErrorStringLengthValidatorNonNegateExExCharacter.MessageTemplate;
                        break;

                    default:
                        // Unmatched keys fall back to the base class's non-negated template.
                        mt = base.DefaultNonNegatedMessageTemplate;
                        break;
                }

                return mt;
            }

        }

        /// <summary>
        /// <see cref="StringLengthRangeValidator"/> 内部でサポートする検証を実際に実行します。
        /// </summary>
        /// <param name="objectToValidate">検証対象</param>
        /// <param name="currentTarget">現在の検証対象</param>
        /// <param name="key">検証値の識別キー</param>
        /// <param name="validationResults">検証結果</param>
        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            // Null and empty values log nothing in either mode, so a lower bound above zero never
            // rejects an empty string; a required value needs its own check.
            if (objectToValidate == null ||
                string.IsNullOrEmpty(objectToValidate.ToString()))
                return;

            // Only the length is compared, counted in UTF-16 chars of the ToString text. Example:
            // "abcde" has length 5, so it passes with bounds 1 and 5 both Inclusive and fails when
            // the upper bound of 5 is Exclusive.
            base.DoValidate((IComparable)objectToValidate.ToString().Length, currentTarget, key, validationResults);
        }
    }
}
