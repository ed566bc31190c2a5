/*
 * Picks the default error message templates for a float range check, one for each pairing of lower
 * and upper boundary kind, and leaves the range comparison itself to the TypeRangeValidator<float>
 * base. The constructor passes every argument straight to that base. Each template getter builds a
 * key from the two boundary types and switches on it. The key format and the constants in the case
 * labels must match; otherwise only the base message is ever chosen.
 */
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象のFloatの数値が範囲内におさまるかどうかを判定する<see cref="Validator"/>です。
    /// </summary>
    /// <remarks>
    /// <para>文字列は<see cref="float"/>に変換して検証されます。<see langword="null" />または空文字列は検証を行いません。</para>
    /// </remarks>
    public class FloatRangeValidator : TypeRangeValidator<float>
    {
        /// <summary>
        /// <see cref="FloatRangeValidator"/>のインスタンスを初期化します。
        /// </summary>
        /// <param name="lowerBound">下限値</param>
        /// <param name="lowerBoundType">下限値の型</param>
        /// <param name="upperBound">上限値</param>
        /// <param name="upperBoundType">上限値の型</param>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public FloatRangeValidator(float lowerBound, RangeBoundaryType lowerBoundType, float upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            : base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, negated)
        {
        }

        /// <summary>
        /// Used when negated is true. PatternKey is compared with each case label in turn, and a
        /// boundary pair whose key matches no label gets the base template.
        /// </summary>
        protected override string DefaultNegatedMessageTemplate
        {
            get
            {
                // Each boundary combination has its own message; both bounds set to Ignore falls
                // back to the base message, as in StringLengthRangeValidator.
                switch (PatternKey)
                {
                    case IgnoreInclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedIgInNumber.MessageTemplate;
                    case IgnoreExclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedIgExNumber.MessageTemplate;
                    case InclusiveIgnore: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedInIgNumber.MessageTemplate;
                    case InclusiveInclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedInInNumber.MessageTemplate;
                    case InclusiveExclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedInExNumber.MessageTemplate;
                    case ExclusiveIgnore: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedExIgNumber.MessageTemplate;
                    case ExclusiveInclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedExInNumber.MessageTemplate;
                    case ExclusiveExclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNegatedExExNumber.MessageTemplate;
                    // Also reached if a label constant's text drifts from the "{0}_{1}" key
                    // format, which silently falls back to the generic message instead of failing.
                    default: return base.DefaultNegatedMessageTemplate;
                }
            }
        }

        /// <summary>
        /// Used when negated is false.
        /// </summary>
        protected override string DefaultNonNegatedMessageTemplate
        {
            get
            {
                // Uses the same key and case order as the negated getter but returns the
                // non-negated resource of each pair. A new boundary pair has to be added to both
                // switches, or the two modes will report messages of different detail.
                switch (PatternKey)
                {
                    case IgnoreInclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedIgInNumber.MessageTemplate;
                    case IgnoreExclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedIgExNumber.MessageTemplate;
                    case InclusiveIgnore: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedInIgNumber.MessageTemplate;
                    case InclusiveInclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedInInNumber.MessageTemplate;
                    case InclusiveExclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedInExNumber.MessageTemplate;
                    case ExclusiveIgnore: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedExIgNumber.MessageTemplate;
                    case ExclusiveInclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedExInNumber.MessageTemplate;
                    case ExclusiveExclusive: return ValidationMessageResources.ErrorNumberRangeValidatorNonNegatedExExNumber.MessageTemplate;
                    default: return base.DefaultNonNegatedMessageTemplate;
                }
            }
        }

        /// <summary>
        /// 境界指定の組み合わせを "Inclusive_Exclusive" の形式で取得します。
        /// </summary>
        private string PatternKey
        {
            // Formats the two enum values by name, so lower Inclusive and upper Exclusive give
            // "Inclusive_Exclusive". The invariant culture keeps the key the same under any
            // current culture. The key is rebuilt on every read, and each getter reads it once per
            // call.
            get { return string.Format(CultureInfo.InvariantCulture, "{0}_{1}", LowerBoundType, UpperBoundType); }
        }
    }
}
