using System;
using System.Configuration;
using System.Reflection;


namespace Ixlazo.Configuration
{
	/// <summary>
	/// Framework の設定を取得するクラスです。
	/// </summary>
	public static class IxlazoConfigurationManager
	{
		#region フィールド

		/// <summary>
		/// 設定ファイルローダ
		/// </summary>
		private static IConfigurationLoader _configurationLoader = new ConfigurationLoader();
		#endregion

		#region プロパティ

		/// <summary>
		/// 設定ファイルローダを設定/取得します
		/// </summary>
		/// <exception cref="InvalidOperationException">
		///  <see cref="Ixlazo.IxlazoFramework.DesignMode"/> が <c>false</c> の場合 
		/// </exception>
		public static IConfigurationLoader ConfigurationLoader
		{
			get { return _configurationLoader; }
			set
			{
				// The loader can be replaced only in design mode; at run time the default
				// ConfigurationLoader stays in place.
				if ( IxlazoFramework.DesignMode == false )
				{
					throw new InvalidOperationException( "デザインモードでないと設定できません。" );
				}
				_configurationLoader = value;
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// アプリケーション構成ファイルに定義された設定ファイル情報を取得します。
		/// </summary>
		/// <typeparam name="T">情報を表現する <see cref="ConfigurationSection" />を継承した型。</typeparam>
		/// <param name="sectionName">情報が定義されたセクションキー。</param>
		/// <returns>設定ファイルの情報。</returns>
		/// <exception cref="ConfigurationErrorsException">アプリケーション構成に問題がある場合</exception>
		public static T GetAppConfigSection<T>( string sectionName ) where T : ConfigurationSection
		{
			// Every method here forwards to the current loader, so design-time replacement changes
			// where all sections come from.
			return ConfigurationLoader.GetAppConfigSection<T>( sectionName );
		}

		/// <summary>
		/// アプリケーション構成ファイルに定義された設定ファイル情報を取得を試みます。
		/// 定義が存在しない場合は、<c>null</c> を返却します。
		/// </summary>
		/// <typeparam name="T">情報を表現する <see cref="ConfigurationSection" /> を継承した型。</typeparam>
		/// <param name="sectionName">情報が定義されたセクションキー。</param>
		/// <returns>設定ファイルの情報。</returns>
		/// <exception cref="ConfigurationErrorsException">アプリケーション構成に問題がある場合</exception>
		public static T TryGetAppConfigSection<T>( string sectionName ) where T : ConfigurationSection
		{
			return ConfigurationLoader.TryGetAppConfigSection<T>( sectionName );
		}

		/// <summary>
		/// <paramref name="assemblyName"/> で指定されたアセンブリのアセンブリ構成ファイルから、
		///	設定ファイル情報を取得を試みます。
		/// </summary>
		/// <typeparam name="T">情報を表現する <see cref="ConfigurationSection" /> を継承した型。</typeparam>
		/// <param name="assemblyName">アセンブリ名。</param>
		/// <param name="sectionName">情報が定義されたセクションキー。</param>
		/// <returns>設定ファイルの情報。</returns>
		/// <exception cref="ConfigurationErrorsException">
		/// <paramref name="assemblyName"/>のアセンブリ構成に問題がある場合 </exception>
		public static T GetAssemblyConfigSection<T>( AssemblyName assemblyName, string sectionName ) where T : ConfigurationSection
		{
			return ConfigurationLoader.GetAssemblyConfigSection<T>( assemblyName, sectionName );
		}

		/// <summary>
		/// <paramref name="assemblyName" /> の読み取り先ディレクトリに配置されているアセンブリ構成ファイルから、設定ファイル情報を取得を試みます。
		///	存在しない場合は、<c>null</c> を返します。
		/// </summary>
		/// <typeparam name="T">情報を表現する <see cref="ConfigurationSection" /> を継承した型。</typeparam>
		/// <param name="assemblyName">アセンブリ名。</param>
		/// <param name="sectionName">情報が定義された要素の名前(XPath)。</param>
		/// <returns>設定ファイルの情報。</returns>
		/// <exception cref="ConfigurationErrorsException" >
		/// <paramref name="assemblyName"/>のアセンブリ構成に問題がある場合
		/// </exception>
		public static T TryGetAssemblyConfigSection<T>( AssemblyName assemblyName, string sectionName ) where T : ConfigurationSection
		{
			return ConfigurationLoader.TryGetAssemblyConfigSection<T>( assemblyName, sectionName );
		}

		/// <summary>
		/// 任意の構成ファイルに定義された設定ファイル情報を取得します。
		/// ファイルが存在しない場合は、新規に作成します(ディスクへの書き込みは行いません)。
		/// 任意のファイル内に指定した要素が存在しない場合は、親の情報を使って返します。(親がいない場合は空で返します)
		/// </summary>
		/// <typeparam name="T">情報を表現した <see cref="ConfigurationSection"/> を継承した型。</typeparam>
		/// <param name="filePath">任意の設定ファイルのファイルパス。</param>
		/// <param name="sectionName">情報が定義された要素の名前。</param>
		/// <returns>設定ファイルの情報。</returns>
		/// <exception cref="ConfigurationErrorsException">アプリケーション構成に問題がある場合</exception>
		public static T GetConfigSection<T>( string filePath, string sectionName ) where T : ConfigurationSection
		{
			return ConfigurationLoader.GetConfigSection<T>( filePath, sectionName );
		}

		/// <summary>
		/// 任意の構成ファイルに定義された設定ファイル情報を取得を試みます。
		/// 定義が存在しない場合は、<c>null</c> を返却します。
		/// </summary>
		/// <typeparam name="T">情報を表現する <see cref="ConfigurationSection" /> を継承した型。</typeparam>
		/// <param name="filePath">任意の設定ファイルのファイルパス。</param>
		/// <param name="sectionName">情報が定義された要素の名前。</param>
		/// <returns>設定ファイルの情報。</returns>
		/// <exception cref="ConfigurationErrorsException">アプリケーション構成に問題がある場合</exception>
		public static T TryGetConfigSection<T>( string filePath, string sectionName ) where T : ConfigurationSection
		{
			return ConfigurationLoader.TryGetConfigSection<T>( filePath, sectionName );
		}

		#endregion
	}
}
