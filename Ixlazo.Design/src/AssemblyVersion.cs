/*
 * Holds one internal constant text value for other code in this assembly.
 */
using System.Reflection;
using IxlazoAssemblyVersion = System.Reflection.AssemblyVersionAttribute;

namespace Ixlazo
{
    internal static class AssemblyVersion
    {
        internal const string SvnRevisionText = "$Revision: 5171 $";
    }
}
