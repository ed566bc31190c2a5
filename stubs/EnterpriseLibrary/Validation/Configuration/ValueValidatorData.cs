// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration
{
    /// <summary>
    /// Configuration element of a value validator, whose rule can be negated.
    /// </summary>
    public abstract class ValueValidatorData : ValidatorData
    {
        private const string NegatedProperty = "negated";

        /// <summary>Gets or sets whether the rule is negated.</summary>
        [ConfigurationProperty(NegatedProperty, DefaultValue = false)]
        public bool Negated
        {
            get { return (bool)this[NegatedProperty]; }
            set { this[NegatedProperty] = value; }
        }
    }
}
