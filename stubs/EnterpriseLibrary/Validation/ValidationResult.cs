// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.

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
        /// <param name="tag">The tag of the validator.</param>
        internal ValidationResult(string message, string tag)
        {
            Message = message;
            Tag = tag;
        }

        /// <summary>Gets the failure message.</summary>
        public string Message { get; private set; }

        /// <summary>Gets the tag of the validator.</summary>
        public string Tag { get; private set; }
    }
}
