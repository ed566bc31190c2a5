/*
 * Loads .NET configuration files, either for an assembly (its code-base path with ".config"
 * appended) or from a full path. Every load ends in OpenConfiguration, which maps the file as an
 * exe configuration. The variants differ only in how they treat a missing file.
 * LoadConfigurationByAssemblyName throws FileNotFoundException. The two Try methods return null.
 * LoadConfigurationByPath opens the path regardless. The class is static and holds no state, so
 * the methods can be called in any order.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Ixlazo.Properties;

namespace Ixlazo.Configuration
{
    /// <summary>
    /// 構成ファイルを読み込むユーティリティクラスです。
    /// </summary>
    /// <remarks>
    /// ログ用コンテナの読み込み中にも呼び出されるため、このクラスはログを出力しません。
    /// </remarks>
    public static class ConfigurationUtility
    {
        /// <summary>
        /// アセンブリの構成ファイル (アセンブリのファイルパスに ".config" を付けたファイル) を読み込みます。
        /// </summary>
        /// <param name="assemblyName">アセンブリ名。</param>
        /// <returns>読み込んだ構成。</returns>
        /// <exception cref="FileNotFoundException">構成ファイルが存在しない場合。</exception>
        public static System.Configuration.Configuration LoadConfigurationByAssemblyName(AssemblyName assemblyName)
        {
            string filePath = GetAssemblyConfigFilePath(assemblyName);
            // The existence check comes first, so a missing assembly configuration is reported
            // with its path instead of being opened as an empty in-memory configuration.
            if (!File.Exists(filePath))
            {
                // The path goes into the formatted message and is also passed as the exception's
                // FileName.
                throw new FileNotFoundException(
                    MessageResources.ErrorConfigurationAssemblyConfigurationNotFound.GetMessage(filePath), filePath);
            }
            return OpenConfiguration(filePath);
        }

        /// <summary>
        /// アセンブリの構成ファイルの読み込みを試みます。
        /// </summary>
        /// <param name="assemblyName">アセンブリ名。</param>
        /// <returns>読み込んだ構成。構成ファイルが存在しない場合は null。</returns>
        public static System.Configuration.Configuration TryLoadConfigurationByAssemblyName(AssemblyName assemblyName)
        {
            // Builds the same path as the throwing variant, but leaves the missing-file case to
            // TryLoadConfigurationByPath, which returns null.
            return TryLoadConfigurationByPath(GetAssemblyConfigFilePath(assemblyName));
        }

        /// <summary>
        /// 指定したパスの構成ファイルを読み込みます。
        /// ファイルが存在しない場合は、空の構成をメモリ上に作成します (ディスクへの書き込みは行いません)。
        /// </summary>
        /// <param name="fullPath">構成ファイルの絶対パス。</param>
        /// <returns>読み込んだ構成。</returns>
        /// <exception cref="ConfigurationErrorsException">構成ファイルの解析に失敗した場合。</exception>
        public static System.Configuration.Configuration LoadConfigurationByPath(string fullPath)
        {
            ArgumentChecker.CheckNotNull("fullPath", fullPath);
            // There is no existence check here, unlike the Try variant, so a missing file still
            // produces a configuration object.
            return OpenConfiguration(fullPath);
        }

        /// <summary>
        /// 指定したパスの構成ファイルの読み込みを試みます。
        /// </summary>
        /// <param name="fullPath">構成ファイルの絶対パス。</param>
        /// <returns>読み込んだ構成。構成ファイルが存在しない場合は null。</returns>
        /// <exception cref="ConfigurationErrorsException">構成ファイルの解析に失敗した場合。</exception>
        public static System.Configuration.Configuration TryLoadConfigurationByPath(string fullPath)
        {
            ArgumentChecker.CheckNotNull("fullPath", fullPath);
            // Null means only that the file does not exist. A file that exists but cannot be
            // parsed still throws from OpenConfiguration.
            return File.Exists(fullPath) ? OpenConfiguration(fullPath) : null;
        }

        /// <summary>
        /// アセンブリの構成ファイルのパスを取得します。
        /// </summary>
        private static string GetAssemblyConfigFilePath(AssemblyName assemblyName)
        {
            ArgumentChecker.CheckNotNull("assemblyName", assemblyName);
            // CodeBase is checked on its own because the Uri constructor below needs a non-null
            // string.
            ArgumentChecker.CheckNotNull("assemblyName.CodeBase", assemblyName.CodeBase);
            return new Uri(assemblyName.CodeBase).LocalPath + ".config";
        }

        /// <summary>
        /// 構成ファイルを開きます。
        /// </summary>
        private static System.Configuration.Configuration OpenConfiguration(string filePath)
        {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            // Points the mapping at the given file in place of the running application's own
            // configuration file.
            fileMap.ExeConfigFilename = filePath;
            // ConfigurationUserLevel.None opens the application-level configuration without any
            // per-user roaming or local files.
            return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }
    }
}
