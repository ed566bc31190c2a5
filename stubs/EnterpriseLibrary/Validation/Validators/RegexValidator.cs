// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Checks that a string matches a regular expression (anywhere in the string unless the pattern anchors it).
    /// Message placeholders: {0} value, {1} key, {2} tag, {3} pattern, {4} options.
    /// </summary>
    public abstract class RegexValidator : ValueValidator<string>
    {
        private readonly string _pattern;
        private readonly string _patternResourceName;
        private readonly Type _patternResourceType;

        /// <summary>
        /// Creates a regex validator. A non-empty <paramref name="pattern"/> wins; otherwise the pattern
        /// is the string resource <paramref name="patternResourceName"/> of <paramref name="patternResourceType"/>.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="patternResourceName">Name of the resource holding the pattern.</param>
        /// <param name="patternResourceType">Resource class holding the pattern.</param>
        /// <param name="options">The regex options.</param>
        /// <param name="messageTemplate">Template of the failure message.</param>
        /// <param name="negated">true to fail matching strings.</param>
        protected RegexValidator(string pattern, string patternResourceName, Type patternResourceType, RegexOptions options, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            _pattern = pattern;
            _patternResourceName = patternResourceName;
            _patternResourceType = patternResourceType;
            Options = options;
        }

        private RegexOptions Options { get; set; }

        // The pattern, read from the resource when no literal pattern was given.
        private string Pattern
        {
            get
            {
                if (!string.IsNullOrEmpty(_pattern) || _patternResourceName == null || _patternResourceType == null)
                {
                    return _pattern;
                }
                PropertyInfo property = _patternResourceType.GetProperty(_patternResourceName,
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property != null && property.PropertyType == typeof(string))
                {
                    return (string)property.GetValue(null, null);
                }
                return new ResourceManager(_patternResourceType.FullName, _patternResourceType.Assembly).GetString(_patternResourceName);
            }
        }

        /// <summary>
        /// Logs a failure when null, or when matching equals <see cref="ValueValidator{T}.Negated"/>.
        /// </summary>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null || Regex.IsMatch(objectToValidate, Pattern, Options) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        /// <summary>
        /// Formats the message with the pattern as {3} and the options as {4}.
        /// </summary>
        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag, Pattern, Options);
        }
    }
}
