using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// IXLAZO Server Framework for .NETのバージョン情報を提供します。
    /// </summary>
    public static class Version
    {
        private static readonly Regex pattern = new Regex("\\d+");

        /// <summary>
        /// Subversionのリビジョン番号を取得します。
        /// (注意！)Subversion管理対象のファイルをコミットする際には以下の設定を行うこと。
        /// (状態)管理対象(有効)
        /// (プロパティ)svn:keywords Author Date Id FileDate FileDir FileRev HeadURL Revision Urlを買いておく
        /// </summary>
        public static string SvnRevision
        {
            get
            {
                // The first run of digits in the keyword string is taken as the revision, so
                // "$Revision: 5171 $" gives "5171". A string with no digits gives null.
                Match match = pattern.Match("$Revision: 5171 $");
                if (match.Success)
                {
                    return match.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// IXLAZO Server Framework for .NETの詳細なバージョン情報を取得します。
        /// </summary>
        public static string FileVersion
        {
            get
            {
                // This reads the file version resource of the assembly file on disk, not the
                // assembly version.
                string filePath = typeof(Version).Assembly.Location;
                FileVersionInfo fx = FileVersionInfo.GetVersionInfo(filePath);
                return fx.FileVersion;
            }
        }
    }
}
