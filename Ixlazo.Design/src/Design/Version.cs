/*
 * Exposes two build identifiers: a revision number taken from a keyword literal, and the file
 * version of the assembly that holds this class.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Ixlazo.Design
{
    public static class Version
    {
        /// <summary>
        /// Matches one or more consecutive digits.
        /// </summary>
        private static readonly Regex pattern = new Regex(@"\d+"); 

        /// <summary>
        /// Subversionのリビジョンを取得します。取得できない場合はnullを返します。
        /// </summary>
        /// <remarks>
        /// このプロパティはBuildVersionインポートのbuild-version.targetsファイルでSubversionから取得
        /// した値が挿入されていることを前提に実装されています。
        /// BuildVersionのインポートを行っていない状態でこのプロパティが利用された場合には、
        /// Subversionから値を得ることができないためnullが返されます。
        /// </remarks>
        public static string SvnRevision
        {
            get
            {
                // Match returns the first run of digits in the keyword literal. If the literal was
                // left without digits, the property returns null.
                var match = pattern.Match(@"$Revision: 5171 $");
                return match.Success ? match.Value : null;
            }
        }

        public static string FileVersion
        {
            get
            {
                // This reads the Win32 file version resource of the file on disk, which can differ
                // from the assembly version attribute.
                var assemblyLocation =
                    typeof(Version).Assembly.Location;
                var info =
                    FileVersionInfo.GetVersionInfo(assemblyLocation);

                return info.FileVersion;
            }
        }
    }
}
