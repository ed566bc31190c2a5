// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Base class of every validator: checks a value and logs failures into <see cref="ValidationResults"/>.
    /// </summary>
    public abstract class Validator
    {
        private string _messageTemplate;

        /// <summary>
        /// Creates a validator.
        /// </summary>
        /// <param name="messageTemplate">Template of the failure message; null or "" selects <see cref="DefaultMessageTemplate"/>.</param>
        /// <param name="tag">Tag copied into every logged result.</param>
        protected Validator(string messageTemplate, string tag)
        {
            _messageTemplate = messageTemplate;
            Tag = tag;
        }

        /// <summary>
        /// Gets or sets the failure message template. When none was given (null or ""), the
        /// default template is read each time, so subclasses may base it on state set after construction.
        /// </summary>
        public string MessageTemplate
        {
            get { return string.IsNullOrEmpty(_messageTemplate) ? DefaultMessageTemplate : _messageTemplate; }
            set { _messageTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the tag that characterizes the results this validator logs.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Gets the message template used when none was given.
        /// </summary>
        protected abstract string DefaultMessageTemplate { get; }

        /// <summary>
        /// Validates <paramref name="target"/> and returns the results.
        /// </summary>
        /// <param name="target">The value to validate.</param>
        /// <returns>The failures found; empty when valid.</returns>
        public ValidationResults Validate(object target)
        {
            ValidationResults results = new ValidationResults();
            DoValidate(target, target, null, results);
            return results;
        }

        /// <summary>
        /// Does the validation.
        /// </summary>
        /// <param name="objectToValidate">The value to validate.</param>
        /// <param name="currentTarget">The object the value belongs to.</param>
        /// <param name="key">The key of the value within <paramref name="currentTarget"/> (null for a bare value).</param>
        /// <param name="validationResults">The results to add failures to.</param>
        protected internal abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        /// <summary>
        /// Formats <see cref="MessageTemplate"/> with {0} the value, {1} the key and {2} the tag.
        /// </summary>
        /// <param name="objectToValidate">The value that failed.</param>
        /// <param name="key">The key of the value.</param>
        /// <returns>The failure message.</returns>
        protected virtual string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag);
        }

        /// <summary>
        /// Adds a failure carrying this validator's <see cref="Tag"/> to <paramref name="validationResults"/>.
        /// </summary>
        /// <param name="validationResults">The results to add to.</param>
        /// <param name="message">The failure message.</param>
        /// <param name="target">The object the value belongs to.</param>
        /// <param name="key">The key of the value.</param>
        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            validationResults.AddResult(new ValidationResult(message, Tag));
        }
    }
}
