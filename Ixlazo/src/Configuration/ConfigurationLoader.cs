/*
 * Finds and reads System.Configuration sections from three places: the AppDomain's configuration
 * file, a per-assembly file named after the assembly's code base plus ".config", or an explicit
 * path. A relative explicit path is resolved against the directory of the assembly that contains
 * this class. Each Get method checks its arguments, loads the section, and throws
 * ConfigurationErrorsException naming the file if the section is absent or is not of type T. The
 * matching Try method returns null instead in most of those cases. Loading of assembly and path
 * configurations is delegated to ConfigurationUtility, and every member is virtual so a subclass
 * can change how paths are chosen.
 */
using System;
using System.IO;
using System.Reflection;
using System.Configuration;

using Ixlazo.Properties;

namespace Ixlazo.Configuration
{
    /// <summary>
    /// 設定ファイルを読み込むクラスの実装です。
    /// </summary>
    public class ConfigurationLoader : IConfigurationLoader
    {
        #region IConfigurationLoader メンバ

        /// <summary>
        /// アプリケーションの設定ファイルパスを取得します。
        /// </summary>
        public virtual string AppConfigFilePath
        {
            get
            {
                // The configuration file of the current AppDomain, for example "MyApp.exe.config"
                // next to the executable. In this class it only names the file in error messages,
                // because the section itself is read through ConfigurationManager.
                return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            }
        }

        /// <summary>
        /// アセンブリごとの設定ファイルパスを取得します。
        /// </summary>
        /// <param name="assemblyName">アセンブリ名。</param>
        /// <returns>アセンブリごとの設定ファイルパス。</returns>
        public virtual string GetAssemblyConfigFilePath(AssemblyName assemblyName)
        {
            ArgumentChecker.CheckNotNull("assemblyName", assemblyName);
            // The second check reports the missing CodeBase by property name before the Uri
            // constructor can fail on it.
            ArgumentChecker.CheckNotNull("assemblyName.CodeBase", assemblyName.CodeBase);

            Uri codeBase = new Uri(assemblyName.CodeBase);
            string configPath = codeBase.LocalPath + ".config";

            return configPath;
        }

        /// <summary>
        /// 実行中のアセンブリのディレクトリから相対的なパスを使用して設定ファイルパスを取得します。
        /// </summary>
        /// <param name="filePath">設定ファイルパス。</param>
        /// <returns>実行中のアセンブリのディレクトリから相対的なパスを使用した設定ファイルパス。</returns>
        public virtual string GetConfigFilePath(string filePath)
        {
            string result;
            // A rooted path, including one that starts with a backslash but has no drive, is used
            // unchanged.
            if (Path.IsPathRooted(filePath))
            {
                // 絶対パスの場合はそのまま返す。
                result = filePath;
            }
            else
            {
                // GetExecutingAssembly is the assembly holding this ConfigurationLoader code, not
                // the caller's assembly, even when a subclass in another assembly calls this
                // method.
                string assemblyPath = Assembly.GetExecutingAssembly().Location;
                string assemblyDirectory = Path.GetDirectoryName(assemblyPath);
                // For example, "conf\app.config" with the assembly in "C:\app\bin" resolves to
                // "C:\app\bin\conf\app.config".
                result = Path.Combine(assemblyDirectory, filePath);
            }

            return result;
        }

        /// <summary>
        /// アプリケーションの現在の設定を表す <see cref="ConfigurationSection"/> オブジェクトを返します。
        /// </summary>
        /// <typeparam name="T"><paramref name="sectionName"/> に対応する設定セクションの型。</typeparam>
        /// <param name="sectionName">設定セクションへのパスを表す <see cref="ConfigurationSection"/> オブジェクトの名前。</param>
        /// <returns><paramref name="sectionName"/> で識別される <see cref="ConfigurationSection"/> オブジェクト。</returns>
        /// <exception cref="ConfigurationErrorsException">取得できなかったセクションが <typeparamref name="T"/> の指定と一致しない。</exception>
        public virtual T GetAppConfigSection<T>(string sectionName) where T : ConfigurationSection
        {
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            // ConfigurationManager.GetSection returns null when the section is not present, which
            // the first check turns into a "not found" error.
            object section = ConfigurationManager.GetSection(sectionName);
            {
                if (section == null)
                {
                    string filePath = AppConfigFilePath;
                    // Line number 0 is passed because the failure is not tied to a particular line
                    // of the file.
                    throw new ConfigurationErrorsException(MessageResources.ErrorConfigurationSectionNotFound.GetMessage(sectionName, filePath), filePath, 0);
                }
            }
            // The section was found but may be another ConfigurationSection type; the "as" cast
            // yields null in that case, and the error then reports both the expected and the
            // actual type.
            T configSection = section as T;
            {
                if (configSection == null)
                {
                    string filePath = AppConfigFilePath;
                    throw new ConfigurationErrorsException(MessageResources.ErrorConfigurationInvalidSectionType.GetMessage(sectionName, typeof(T), filePath, section.GetType()), filePath, 0);
                }
            }

            return configSection;
        }

        /// <summary>
        /// アプリケーションの現在の設定を表す <see cref="ConfigurationSection"/> オブジェクトを返します。<br/>
        /// 取得できなかった場合は、null を返します。
        /// </summary>
        /// <typeparam name="T"><paramref name="sectionName"/> に対応する設定セクションの型。</typeparam>
        /// <param name="sectionName">設定セクションへのパスを表す <see cref="ConfigurationSection"/> オブジェクトの名前。</param>
        /// <returns><paramref name="sectionName"/> で識別される <see cref="ConfigurationSection"/> オブジェクト。取得できなかった場合は null。</returns>
        public virtual T TryGetAppConfigSection<T>(string sectionName) where T : ConfigurationSection
        {
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            object section = ConfigurationManager.GetSection(sectionName);

            // Gives null both when the section is missing and when it has another type, so callers
            // cannot tell the two apart.
            return section as T;
        }

        /// <summary>
        /// アセンブリの現在の設定を表す <see cref="ConfigurationSection"/> オブジェクトを返します。
        /// </summary>
        /// <typeparam name="T"><paramref name="sectionName"/> に対応する設定セクションの型。</typeparam>
        /// <param name="assemblyName">アセンブリ名。</param>
        /// <param name="sectionName">設定セクションへのパスを表す <see cref="ConfigurationSection"/> オブジェクトの名前。</param>
        /// <returns><paramref name="sectionName"/> で識別される <see cref="ConfigurationSection"/> オブジェクト。</returns>
        /// <exception cref="ConfigurationErrorsException">取得できなかったセクションが <typeparamref name="T"/> の指定と一致しない。</exception>
        public virtual T GetAssemblyConfigSection<T>(AssemblyName assemblyName, string sectionName) where T : ConfigurationSection
        {
            ArgumentChecker.CheckNotNull("assemblyName", assemblyName);
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            // Loads the file whose path ConfigurationUtility works out from the assembly name; the
            // error paths below recompute that path through the virtual GetAssemblyConfigFilePath.
            System.Configuration.Configuration assemblyConfiguration = ConfigurationUtility.LoadConfigurationByAssemblyName(assemblyName);
            object section = assemblyConfiguration.GetSection(sectionName);
            {
                if (section == null)
                {
                    // The path is computed only when an error is raised, and an override of
                    // GetAssemblyConfigFilePath changes the file named in the message.
                    string filePath = this.GetAssemblyConfigFilePath(assemblyName);
                    throw new ConfigurationErrorsException(MessageResources.ErrorConfigurationSectionNotFound.GetMessage(sectionName, filePath), filePath, 0);
                }
            }
            T configSection = section as T;
            {
                if (configSection == null)
                {
                    string filePath = this.GetAssemblyConfigFilePath(assemblyName);
                    throw new ConfigurationErrorsException(MessageResources.ErrorConfigurationInvalidSectionType.GetMessage(sectionName, typeof(T), filePath, section.GetType()), filePath, 0);
                }
            }

            return configSection;
        }

        /// <summary>
        /// アセンブリの現在の設定を表す <see cref="ConfigurationSection"/> オブジェクトを返します。<br/>
        /// 設定が見つからない場合は null を返します。
        /// </summary>
        /// <typeparam name="T"><paramref name="sectionName"/> に対応する設定セクションの型。</typeparam>
        /// <param name="assemblyName">アセンブリ名。</param>
        /// <param name="sectionName">設定セクションへのパスを表す <see cref="ConfigurationSection"/> オブジェクトの名前。</param>
        /// <returns><paramref name="sectionName"/> で識別される <see cref="ConfigurationSection"/> オブジェクト。</returns>
        public virtual T TryGetAssemblyConfigSection<T>(AssemblyName assemblyName, string sectionName) where T : ConfigurationSection
        {
            ArgumentChecker.CheckNotNull("assemblyName", assemblyName);
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            System.Configuration.Configuration assemblyConfiguration = ConfigurationUtility.TryLoadConfigurationByAssemblyName(assemblyName);
            // A configuration that cannot be loaded gives null instead of an exception.
            if (assemblyConfiguration == null)
            {
                return null;
            }

            // A missing section casts to null. A section of a different type makes this direct
            // cast throw InvalidCastException instead of returning null.
            return (T) assemblyConfiguration.GetSection(sectionName);
        }

        /// <summary>
        /// 指定した設定ファイルパスにおける現在の設定を表す <see cref="ConfigurationSection"/> オブジェクトを返します。
        /// </summary>
        /// <typeparam name="T"><paramref name="sectionName"/> に対応する設定セクションの型。</typeparam>
        /// <param name="filePath">設定ファイルパス。</param>
        /// <param name="sectionName">設定セクションへのパスを表す <see cref="ConfigurationSection"/> オブジェクトの名前。</param>
        /// <returns><paramref name="sectionName"/> で識別される <see cref="ConfigurationSection"/> オブジェクト。</returns>
        /// <exception cref="ConfigurationErrorsException">取得できなかったセクションが <typeparamref name="T"/> の指定と一致しない。</exception>
        public virtual T GetConfigSection<T>(string filePath, string sectionName) where T : ConfigurationSection
        {
            ArgumentChecker.CheckNotNull("filePath", filePath);
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            // The relative path is resolved first, so both the loaded file and any error message
            // use the full path.
            string configFilePath = GetConfigFilePath(filePath);
            // The path passed here is the one already resolved against the assembly directory.
            System.Configuration.Configuration configuration = ConfigurationUtility.LoadConfigurationByPath(configFilePath);
            object section = configuration.GetSection(sectionName);
            {
                if (section == null)
                {
                    string errorFilePath = configFilePath;
                    // errorFilePath is the resolved path, not the filePath argument as given.
                    throw new ConfigurationErrorsException(MessageResources.ErrorConfigurationSectionNotFound.GetMessage(sectionName, errorFilePath), errorFilePath, 0);
                }
            }
            T configSection = section as T;
            {
                if (configSection == null)
                {
                    string errorFilePath = configFilePath;
                    // Reports the section name, the expected type T, the file, and the type
                    // actually found.
                    throw new ConfigurationErrorsException(MessageResources.ErrorConfigurationInvalidSectionType.GetMessage(sectionName, typeof(T), errorFilePath, section.GetType()), errorFilePath, 0);
                }
            }

            return configSection;
        }

        /// <summary>
        /// 指定した設定ファイルパスにおける現在の設定を表す <see cref="ConfigurationSection"/> オブジェクトを返します。<br/>
        /// 設定が見つからない場合は null を返します。
        /// </summary>
        /// <typeparam name="T"><paramref name="sectionName"/> に対応する設定セクションの型。</typeparam>
        /// <param name="filePath">設定ファイルパス。</param>
        /// <param name="sectionName">設定セクションへのパスを表す <see cref="ConfigurationSection"/> オブジェクトの名前。</param>
        /// <returns><paramref name="sectionName"/> で識別される <see cref="ConfigurationSection"/> オブジェクト。</returns>
        public virtual T TryGetConfigSection<T>(string filePath, string sectionName) where T : ConfigurationSection
        {
            ArgumentChecker.CheckNotNull("filePath", filePath);
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            string configFilePath = GetConfigFilePath(filePath);
            // A file that TryLoadConfigurationByPath cannot load gives null here instead of an
            // exception.
            System.Configuration.Configuration configuration = ConfigurationUtility.TryLoadConfigurationByPath(configFilePath);
            if (configuration == null)
            {
                return null;
            }

            // Null for a missing section and also for a section of another type.
            return configuration.GetSection(sectionName) as T;
        }

        #endregion
    }
}
