// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// How a range bound is applied.
    /// </summary>
    public enum RangeBoundaryType
    {
        /// <summary>The bound is not checked.</summary>
        Ignore = 0,

        /// <summary>Values equal to the bound are in range.</summary>
        Inclusive,

        /// <summary>Values equal to the bound are out of range.</summary>
        Exclusive
    }
}
