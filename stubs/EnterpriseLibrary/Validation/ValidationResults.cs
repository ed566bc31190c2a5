// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The failures logged by a validation run; valid when empty.
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> _results = new List<ValidationResult>();

        /// <summary>
        /// Adds a failure.
        /// </summary>
        /// <param name="validationResult">The failure.</param>
        internal void AddResult(ValidationResult validationResult)
        {
            _results.Add(validationResult);
        }

        /// <summary>
        /// Gets whether no failure was logged.
        /// </summary>
        public bool IsValid
        {
            get { return _results.Count == 0; }
        }

        /// <summary>
        /// Enumerates the failures in the order they were logged.
        /// </summary>
        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return _results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
