/*
 * Holds a revision keyword text whose number is parsed by Version.SvnRevision.
 */
namespace Ixlazo {
    internal static class AssemblyVersion {
        internal const string SvnRevisionText = "$Revision: 5171 $";
    }
}
