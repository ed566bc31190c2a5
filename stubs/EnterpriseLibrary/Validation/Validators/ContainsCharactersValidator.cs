// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Checks that a string contains any (or all) of the characters of a set.
    /// Message placeholders: {0} value, {1} key, {2} tag, {3} character set, {4} <see cref="ContainsCharacters"/>.
    /// </summary>
    public abstract class ContainsCharactersValidator : ValueValidator<string>
    {
        /// <summary>
        /// Creates the validator.
        /// </summary>
        /// <param name="characterSet">The characters looked for.</param>
        /// <param name="containsCharacters">Whether any or all of them must occur.</param>
        /// <param name="messageTemplate">Template of the failure message.</param>
        /// <param name="negated">true to fail the strings the rule accepts.</param>
        protected ContainsCharactersValidator(string characterSet, ContainsCharacters containsCharacters, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            if (characterSet == null)
            {
                throw new ArgumentNullException("characterSet");
            }
            CharacterSet = characterSet;
            ContainsCharacters = containsCharacters;
        }

        /// <summary>Gets the characters looked for.</summary>
        public string CharacterSet { get; private set; }

        /// <summary>Gets whether any or all of the characters must occur.</summary>
        public ContainsCharacters ContainsCharacters { get; private set; }

        /// <summary>
        /// Logs a failure when null, or when the rule's result equals <see cref="ValueValidator{T}.Negated"/>.
        /// </summary>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null || Contains(objectToValidate) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        private bool Contains(string value)
        {
            bool all = ContainsCharacters == ContainsCharacters.All;
            foreach (char c in CharacterSet)
            {
                bool found = value.IndexOf(c) >= 0;
                if (found != all)
                {
                    return found;
                }
            }
            return all;
        }

        /// <summary>
        /// Formats the message with the character set as {3} and the mode as {4}.
        /// </summary>
        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag, CharacterSet, ContainsCharacters);
        }
    }
}
