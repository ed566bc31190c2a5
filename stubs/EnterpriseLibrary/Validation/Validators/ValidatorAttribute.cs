// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Base of the attributes that put a validator on a member.
    /// </summary>
    public abstract class ValidatorAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the ruleset the validator belongs to ("" or null: the default ruleset).
        /// </summary>
        public string Ruleset { get; set; }

        /// <summary>
        /// Gets or sets the failure message template (null or "": the validator's default).
        /// </summary>
        public string MessageTemplate { get; set; }

        /// <summary>
        /// Gets or sets the tag of the results the validator logs.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Creates the validator for a member of type <paramref name="targetType"/>; the message
        /// template and the tag, when set, are applied to it afterwards.
        /// </summary>
        /// <param name="targetType">The type of the member.</param>
        /// <returns>The validator.</returns>
        internal Validator CreateValidator(Type targetType)
        {
            Validator validator = DoCreateValidator(targetType);
            if (!string.IsNullOrEmpty(MessageTemplate))
            {
                validator.MessageTemplate = MessageTemplate;
            }
            if (!string.IsNullOrEmpty(Tag))
            {
                validator.Tag = Tag;
            }
            return validator;
        }

        /// <summary>
        /// Creates the validator described by the attribute.
        /// </summary>
        /// <param name="targetType">The type of the member.</param>
        /// <returns>The validator.</returns>
        protected abstract Validator DoCreateValidator(Type targetType);
    }

    /// <summary>
    /// Base of the attributes for value validators, whose rule can be negated.
    /// </summary>
    public abstract class ValueValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// Gets or sets whether the rule is negated.
        /// </summary>
        public bool Negated { get; set; }
    }
}
