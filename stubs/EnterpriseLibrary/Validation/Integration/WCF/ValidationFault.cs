// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF
{
    /// <summary>
    /// Fault detail of a WCF operation whose parameters failed validation
    /// (carried by a <c>FaultException&lt;ValidationFault&gt;</c>).
    /// </summary>
    [DataContract(Namespace = Namespace)]
    public class ValidationFault
    {
        internal const string Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation";

        [DataMember(Name = "Details")]
        private List<ValidationDetail> _details;

        /// <summary>
        /// Creates an empty fault.
        /// </summary>
        public ValidationFault()
        {
            _details = new List<ValidationDetail>();
        }

        /// <summary>
        /// Creates a fault holding <paramref name="details"/>.
        /// </summary>
        /// <param name="details">The failures.</param>
        public ValidationFault(IEnumerable<ValidationDetail> details)
        {
            _details = new List<ValidationDetail>(details);
        }

        /// <summary>
        /// Adds a failure.
        /// </summary>
        /// <param name="detail">The failure.</param>
        public void Add(ValidationDetail detail)
        {
            _details.Add(detail);
        }

        /// <summary>Gets the failures.</summary>
        public ICollection<ValidationDetail> Details
        {
            get { return _details; }
        }

        /// <summary>Gets whether the fault holds no failure.</summary>
        public bool IsValid
        {
            get { return _details.Count == 0; }
        }
    }
}
