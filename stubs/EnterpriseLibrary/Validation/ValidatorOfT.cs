// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Validator of values of type <typeparamref name="T"/>: a value of another type fails.
    /// </summary>
    /// <typeparam name="T">The type of the values checked.</typeparam>
    public abstract class Validator<T> : Validator
    {
        /// <summary>
        /// Creates a validator.
        /// </summary>
        /// <param name="messageTemplate">Template of the failure message.</param>
        /// <param name="tag">Tag copied into every logged result.</param>
        protected Validator(string messageTemplate, string tag)
            : base(messageTemplate, tag)
        {
        }

        /// <summary>
        /// Passes null (for reference types) or a <typeparamref name="T"/> on to the typed overload;
        /// logs a failure for a value of any other type.
        /// </summary>
        protected internal override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate is T || (objectToValidate == null && !typeof(T).IsValueType))
            {
                DoValidate((T)objectToValidate, currentTarget, key, validationResults);
            }
            else
            {
                string message = string.Format(CultureInfo.CurrentCulture,
                    "The value of type \"{0}\" cannot be validated by a validator for \"{1}\".",
                    objectToValidate == null ? "null" : objectToValidate.GetType().FullName, typeof(T).FullName);
                LogValidationResult(validationResults, message, currentTarget, key);
            }
        }

        /// <summary>
        /// Does the validation of a typed value.
        /// </summary>
        /// <param name="objectToValidate">The value to validate.</param>
        /// <param name="currentTarget">The object the value belongs to.</param>
        /// <param name="key">The key of the value.</param>
        /// <param name="validationResults">The results to add failures to.</param>
        protected abstract void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults);
    }
}
