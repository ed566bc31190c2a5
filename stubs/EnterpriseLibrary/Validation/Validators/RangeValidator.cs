// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Checks that a value lies between a lower and an upper bound.
    /// Message placeholders: {0} value, {1} key, {2} tag, {3} lower bound, {4} lower bound type,
    /// {5} upper bound, {6} upper bound type. Bounds and value are compared by the bounds' CompareTo.
    /// </summary>
    public class RangeValidator : ValueValidator<IComparable>
    {
        /// <summary>
        /// Creates a range validator.
        /// </summary>
        /// <param name="lowerBound">The lower bound.</param>
        /// <param name="lowerBoundType">How the lower bound is applied.</param>
        /// <param name="upperBound">The upper bound.</param>
        /// <param name="upperBoundType">How the upper bound is applied.</param>
        /// <param name="messageTemplate">Template of the failure message.</param>
        /// <param name="negated">true to fail the values in range.</param>
        public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            LowerBound = lowerBound;
            BoundTypeOfLower = lowerBoundType;
            UpperBound = upperBound;
            BoundTypeOfUpper = upperBoundType;
        }

        // The bounds and their types feed the range check and the message placeholders {3}–{6}.
        private IComparable LowerBound { get; set; }

        private IComparable UpperBound { get; set; }

        private RangeBoundaryType BoundTypeOfLower { get; set; }

        private RangeBoundaryType BoundTypeOfUpper { get; set; }

        /// <summary>
        /// Logs a failure when null, or when being in range differs from what <see cref="ValueValidator{T}.Negated"/> asks.
        /// </summary>
        protected override void DoValidate(IComparable objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null || IsInRange(objectToValidate) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        private bool IsInRange(IComparable value)
        {
            int lower = BoundTypeOfLower == RangeBoundaryType.Ignore ? -1 : LowerBound.CompareTo(value);
            int upper = BoundTypeOfUpper == RangeBoundaryType.Ignore ? 1 : UpperBound.CompareTo(value);
            bool lowerOk = BoundTypeOfLower == RangeBoundaryType.Exclusive ? lower < 0 : lower <= 0;
            bool upperOk = BoundTypeOfUpper == RangeBoundaryType.Exclusive ? upper > 0 : upper >= 0;
            return lowerOk && upperOk;
        }

        /// <summary>
        /// Formats the message with the bounds and their types as {3}–{6}.
        /// </summary>
        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag,
                LowerBound, BoundTypeOfLower, UpperBound, BoundTypeOfUpper);
        }

        /// <summary>Gets the default message when negated.</summary>
        protected override string DefaultNegatedMessageTemplate
        {
            get { return "The value must not fall within the range \"{3}\" ({4}) - \"{5}\" ({6})."; }
        }

        /// <summary>Gets the default message when not negated.</summary>
        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return "The value must fall within the range \"{3}\" ({4}) - \"{5}\" ({6})."; }
        }
    }
}
