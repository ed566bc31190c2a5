// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// One validation failure.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Creates a result.
        /// </summary>
        /// <param name="message">The failure message.</param>
        /// <param name="target">The object the failed value belongs to.</param>
        /// <param name="key">The key of the failed value.</param>
        /// <param name="tag">The tag of the validator.</param>
        /// <param name="validator">The validator that logged it.</param>
        public ValidationResult(string message, object target, string key, string tag, Validator validator)
            : this(message, target, key, tag, validator, new ValidationResult[0])
        {
        }

        /// <summary>
        /// Creates a result that groups the results of nested validators.
        /// </summary>
        public ValidationResult(string message, object target, string key, string tag, Validator validator, IEnumerable<ValidationResult> nestedValidationResults)
        {
            Message = message;
            Target = target;
            Key = key;
            Tag = tag;
            Validator = validator;
            NestedValidationResults = nestedValidationResults;
        }

        /// <summary>Gets the failure message.</summary>
        public string Message { get; private set; }

        /// <summary>Gets the key of the failed value.</summary>
        public string Key { get; private set; }

        /// <summary>Gets the tag of the validator.</summary>
        public string Tag { get; private set; }

        /// <summary>Gets the object the failed value belongs to.</summary>
        public object Target { get; private set; }

        /// <summary>Gets the validator that logged the result.</summary>
        public Validator Validator { get; private set; }

        /// <summary>Gets the results of nested validators.</summary>
        public IEnumerable<ValidationResult> NestedValidationResults { get; private set; }
    }
}
