/*
 * Holds the assembly's revision text as an internal constant string.
 */
namespace Ixlazo
{
    /// <summary>
    ///  此組件的修訂號。
    /// </summary>
    internal static class AssemblyVersion
    {
        internal const string SvnRevisionText = "$Revision: 5171 $";
    }
}
