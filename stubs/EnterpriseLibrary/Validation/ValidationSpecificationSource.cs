// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Where validators are specified.
    /// </summary>
    [Flags]
    public enum ValidationSpecificationSource
    {
        /// <summary>Validator attributes on the members.</summary>
        Attributes = 1,

        /// <summary>The &lt;validation&gt; configuration section.</summary>
        Configuration = 2,

        /// <summary>Attributes and configuration together.</summary>
        Both = Attributes | Configuration
    }
}
