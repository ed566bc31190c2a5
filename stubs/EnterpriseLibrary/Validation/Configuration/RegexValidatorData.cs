// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration
{
    /// <summary>
    /// Configuration element of a <see cref="RegexValidator"/>.
    /// </summary>
    public abstract class RegexValidatorData : ValueValidatorData
    {
        private const string PatternProperty = "pattern";
        private const string OptionsProperty = "options";
        private const string PatternResourceNameProperty = "patternResourceName";
        private const string PatternResourceTypeProperty = "patternResourceType";

        /// <summary>Gets or sets the pattern.</summary>
        [ConfigurationProperty(PatternProperty)]
        public string Pattern
        {
            get { return (string)this[PatternProperty]; }
            set { this[PatternProperty] = value; }
        }

        /// <summary>Gets or sets the regex options (e.g. "IgnoreCase, Multiline").</summary>
        [ConfigurationProperty(OptionsProperty, DefaultValue = RegexOptions.None)]
        public RegexOptions Options
        {
            get { return (RegexOptions)this[OptionsProperty]; }
            set { this[OptionsProperty] = value; }
        }

        /// <summary>Gets or sets the name of the resource holding the pattern.</summary>
        [ConfigurationProperty(PatternResourceNameProperty)]
        public string PatternResourceName
        {
            get { return (string)this[PatternResourceNameProperty]; }
            set { this[PatternResourceNameProperty] = value; }
        }

        /// <summary>Gets or sets the assembly-qualified name of the resource class holding the pattern.</summary>
        [ConfigurationProperty(PatternResourceTypeProperty)]
        public string PatternResourceTypeName
        {
            get { return (string)this[PatternResourceTypeProperty]; }
            set { this[PatternResourceTypeProperty] = value; }
        }

        /// <summary>Gets the resource class holding the pattern (null when not set).</summary>
        public Type PatternResourceType
        {
            get { return string.IsNullOrEmpty(PatternResourceTypeName) ? null : Type.GetType(PatternResourceTypeName, true); }
        }
    }
}
