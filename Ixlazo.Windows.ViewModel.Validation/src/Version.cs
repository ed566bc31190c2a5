/*
 * Exposes build information: the digits found in a revision keyword string kept in the source, and
 * the file version of the assembly that contains this class.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// バージョン情報。
    /// </summary>
    public static class Version {
        /// <summary>
        /// subversionのリビジョンに一致する正規表現。
        /// </summary>
        private static readonly Regex pattern = new Regex(@"\d+");

        /// <summary>
        /// subversionのリビジョンを取得します。
        /// </summary>
        public static string SvnRevision {
            get {
                // Returns the first run of digits in the keyword string, or null when it holds
                // none.
                var match = pattern.Match("$Revision: 5171 $");
                if (match.Success) {
                    return match.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// バージョン情報を取得します。
        /// </summary>
        public static string FileVersion {
            get {
                // Assembly.Location is the path of the loaded file, and FileVersionInfo reads that
                // file's version resource.
                var location = typeof(Version).Assembly.Location;
                var info = FileVersionInfo.GetVersionInfo(location);
                return info.FileVersion;
            }
        }
    }
}
