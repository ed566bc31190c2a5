// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration element class (a <see cref="System.Configuration.ConfigurationElement"/>)
    /// that describes instances of the marked class in configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        /// <summary>
        /// Creates the attribute for <paramref name="configurationType"/>.
        /// </summary>
        /// <param name="configurationType">The configuration element class.</param>
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        /// <summary>
        /// Gets the configuration element class.
        /// </summary>
        public Type ConfigurationType { get; private set; }
    }
}
