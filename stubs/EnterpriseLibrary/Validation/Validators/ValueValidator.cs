// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Validator of a single value whose rule can be negated; the default message depends on the negation.
    /// </summary>
    public abstract class ValueValidator : Validator
    {
        /// <summary>
        /// Creates a validator.
        /// </summary>
        /// <param name="messageTemplate">Template of the failure message.</param>
        /// <param name="tag">Tag copied into every logged result.</param>
        /// <param name="negated">true to fail the values the rule accepts.</param>
        protected ValueValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag)
        {
            Negated = negated;
        }

        /// <summary>
        /// Gets whether the rule is negated.
        /// </summary>
        public bool Negated { get; private set; }

        /// <summary>
        /// Gets <see cref="DefaultNegatedMessageTemplate"/> or <see cref="DefaultNonNegatedMessageTemplate"/>.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return Negated ? DefaultNegatedMessageTemplate : DefaultNonNegatedMessageTemplate; }
        }

        /// <summary>Gets the default message when negated.</summary>
        protected abstract string DefaultNegatedMessageTemplate { get; }

        /// <summary>Gets the default message when not negated.</summary>
        protected abstract string DefaultNonNegatedMessageTemplate { get; }
    }

    /// <summary>
    /// Validator of a single value of type <typeparamref name="T"/> whose rule can be negated.
    /// </summary>
    /// <typeparam name="T">The type of the values checked.</typeparam>
    public abstract class ValueValidator<T> : Validator<T>
    {
        /// <summary>
        /// Creates a validator.
        /// </summary>
        /// <param name="messageTemplate">Template of the failure message.</param>
        /// <param name="tag">Tag copied into every logged result.</param>
        /// <param name="negated">true to fail the values the rule accepts.</param>
        protected ValueValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag)
        {
            Negated = negated;
        }

        /// <summary>
        /// Gets whether the rule is negated.
        /// </summary>
        public bool Negated { get; private set; }

        /// <summary>
        /// Gets <see cref="DefaultNegatedMessageTemplate"/> or <see cref="DefaultNonNegatedMessageTemplate"/>.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return Negated ? DefaultNegatedMessageTemplate : DefaultNonNegatedMessageTemplate; }
        }

        /// <summary>Gets the default message when negated.</summary>
        protected abstract string DefaultNegatedMessageTemplate { get; }

        /// <summary>Gets the default message when not negated.</summary>
        protected abstract string DefaultNonNegatedMessageTemplate { get; }
    }
}
