#pragma warning disable 1591
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace Ixlazo.Server
{
    /// <summary>
    /// Assemblyのバージョン情報を保持するクラス
    /// </summary>
    public static class Version
    {
        private static readonly Regex pattern = new Regex(@"\d+");

        /// <summary>
        /// ビルドに使用されたリビジョンを取得します。
        /// </summary>
        public static string SvnRevision
        {
            get
            {
                //バージョンは Assemblyでマーキングした$Revision$が入る
                Match match = pattern.Match(AssemblyVersion.SvnRevisionText);
                // For "$Revision: 5171 $" the match is "5171". Text with no digits makes the
                // property return null.
                if (match.Success)
                {
                    return match.Value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// アセンブリのバージョンを取得します。
        /// </summary>
        public static string FileVersion
        {
            get
            {
                // Location is the path the assembly was loaded from, and GetVersionInfo reads the
                // file version stored in that file.
                string location = typeof(Version).Assembly.Location;
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(location);
                return version.FileVersion;
            }
        }
    }
}
#pragma warning restore 1591
