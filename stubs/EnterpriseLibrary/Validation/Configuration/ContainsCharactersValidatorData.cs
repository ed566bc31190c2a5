// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration
{
    /// <summary>
    /// Configuration element of a <see cref="ContainsCharactersValidator"/>.
    /// </summary>
    public abstract class ContainsCharactersValidatorData : ValueValidatorData
    {
        private const string CharacterSetProperty = "characterSet";
        private const string ContainsCharactersProperty = "containsCharacter";

        /// <summary>Gets or sets the characters looked for.</summary>
        [ConfigurationProperty(CharacterSetProperty, IsRequired = true)]
        public string CharacterSet
        {
            get { return (string)this[CharacterSetProperty]; }
            set { this[CharacterSetProperty] = value; }
        }

        /// <summary>Gets or sets whether any or all of the characters must occur.</summary>
        [ConfigurationProperty(ContainsCharactersProperty, DefaultValue = ContainsCharacters.Any)]
        public ContainsCharacters ContainsCharacters
        {
            get { return (ContainsCharacters)this[ContainsCharactersProperty]; }
            set { this[ContainsCharactersProperty] = value; }
        }
    }
}
