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
        private List<ValidationDetail> _details = new List<ValidationDetail>();

        /// <summary>Gets the failures.</summary>
        public ICollection<ValidationDetail> Details
        {
            get { return _details; }
        }
    }
}
