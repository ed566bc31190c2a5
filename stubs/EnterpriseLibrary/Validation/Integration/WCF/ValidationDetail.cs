// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Runtime.Serialization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF
{
    /// <summary>
    /// One validation failure sent to a WCF client inside a <see cref="ValidationFault"/>.
    /// </summary>
    [DataContract(Namespace = ValidationFault.Namespace)]
    public class ValidationDetail
    {
        [DataMember(Name = "Message")]
        private string _message;

        /// <summary>Gets the failure message.</summary>
        public string Message
        {
            get { return _message; }
        }
    }
}
