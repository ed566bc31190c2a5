using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

// アセンブリバージョンはMainにおいてはwcappsによるリビジョン取り込み用の置き換え対象として置いておく事。
[assembly: AssemblyVersion("3.0.0.0")]
[assembly: AssemblyFileVersion("3.0.0.0")]
[assembly: AssemblyInformationalVersion("3.0.0.0")]

namespace Ixlazo
{
    /// <summary>
    /// バージョン情報を提供するクラスです。
    /// </summary>
    internal static class AssemblyVersion
    {
        /// <summary>
        /// SVNリビジョン番号テキスト。
        /// </summary>
        internal const string SvnRevisionText = "$Revision: 5171 $";
    }
}
