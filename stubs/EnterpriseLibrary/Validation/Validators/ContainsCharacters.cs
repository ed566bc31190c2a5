// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// How a character set must occur in a string.
    /// </summary>
    public enum ContainsCharacters
    {
        /// <summary>At least one character of the set occurs.</summary>
        Any = 0,

        /// <summary>Every character of the set occurs.</summary>
        All = 1
    }
}
