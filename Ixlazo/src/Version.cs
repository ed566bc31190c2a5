/*
 * Exposes two version strings: a revision number taken by regular expression from a keyword
 * literal, and the file version of the assembly's own file.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Ixlazo
{
	/// <summary>
	/// バージョンを取得するために利用する機能を提供します。
	/// </summary>
	public static class Version
	{
		/// <summary>SVNリビジョン文字列からSVNリビジョン番号を見つけるための正規表現</summary>
		/// <remarks>SVNリビジョン文字列：SVNファイル毎のリビジョン,同ファイル数により情報を集約した文字列</remarks>
		private static readonly Regex pattern = new Regex(@"\d+");

		/// <summary>
		/// SVNリビジョン文字列を取得します。
		/// </summary>
		/// <value>
		/// アセンブリに記載されているSVNリビジョン文字列。
		/// 見つからない場合はnullを返します。
		/// </value>
		public static string SvnRevision
		{
			get
			{
				// Match takes only the first run of digits in the literal, so a literal with no
				// digits gives null.
				var m = pattern.Match("$Revision: 5171 $");
				if (m.Success)
					return m.Value;
				else
					return null;
			}
		}

		/// <summary>
		/// FileVersionを取得します。
		/// </summary>
		/// <value>アセンブリに記載されているFileVersion</value>
		public static string FileVersion
		{
			get
			{
				string assemblyPath = typeof(Version).Assembly.Location;
				// The version is read from the file at the assembly's path.
				FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(assemblyPath);
				return fileInfo.FileVersion;
			}
		}

	}
}
