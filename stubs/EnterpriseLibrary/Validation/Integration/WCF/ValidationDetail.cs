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

        [DataMember(Name = "Key")]
        private string _key;

        [DataMember(Name = "Tag")]
        private string _tag;

        /// <summary>
        /// Creates a detail.
        /// </summary>
        /// <param name="message">The failure message.</param>
        /// <param name="key">The key of the failed value.</param>
        /// <param name="tag">The tag of the validator.</param>
        public ValidationDetail(string message, string key, string tag)
        {
            _message = message;
            _key = key;
            _tag = tag;
        }

        /// <summary>Gets the failure message.</summary>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>Gets the key of the failed value.</summary>
        public string Key
        {
            get { return _key; }
        }

        /// <summary>Gets the tag of the validator.</summary>
        public string Tag
        {
            get { return _tag; }
        }
    }
}
