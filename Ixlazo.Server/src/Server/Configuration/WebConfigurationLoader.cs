using System.IO;
using System.Web;
using System.Web.Compilation;
using Ixlazo.Configuration;
using Ixlazo.Properties;
using WebConfigurationManager = System.Web.Configuration.WebConfigurationManager;

namespace Ixlazo.Server.Configuration
{
    /// <summary>
    /// Webアプリケーションの設定情報を読み込むクラスです。
    /// </summary>
    public class WebConfigurationLoader : ConfigurationLoader
    {
        /// <summary>
        /// カレントディレクトリをルートにしたファイルパスを取得します。
        /// </summary>
        /// <param name="filePath">ファイルパス。</param>
        /// <returns>ルートディレクトリをカレントにしたファイルパス。</returns>
        public override string GetConfigFilePath(string filePath)
        {
            ArgumentChecker.CheckNotNull("filePath", filePath);

            string configPath;

            // Rooted paths such as "C:\conf\a.config" are returned unchanged; only relative paths
            // get the application root prefixed.
            if (Path.IsPathRooted(filePath))
            {
                configPath = filePath;
            }
            else
            {
                // AppDomainAppPath is the physical directory of the web application. A relative
                // "conf\a.config" therefore resolves under that directory, whatever the process's
                // current directory is.
                string basePath = HttpRuntime.AppDomainAppPath;

                configPath = Path.Combine(basePath, filePath);
            }

            return configPath;
        }


        /// <summary>
        /// 指定されたセクションから設定情報を取得します。
        /// </summary>
        /// <typeparam name="T">設定情報に対応するクラス。</typeparam>
        /// <param name="sectionName">セクション名。</param>
        /// <returns>設定情報。</returns>
        public override T GetAppConfigSection<T>(string sectionName)
        {
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            object config = WebConfigurationManager.GetSection(sectionName);

            // A null result means no section of that name was found, which is reported separately
            // from a wrong type.
            if (config == null)
            {
                string configFilePath = this.AppConfigFilePath;
                throw new System.Configuration.ConfigurationErrorsException(
                    MessageResources.ErrorConfigurationSectionNotFound
                        .GetMessage(sectionName, configFilePath),
                    configFilePath, 0);
            }

            // The "as" cast turns a section of another type into null instead of raising
            // InvalidCastException, so the error below can name both the expected and the actual
            // type.
            T section = config as T;

            if (section == null)
            {
                string configFilePath = this.AppConfigFilePath;
                throw new System.Configuration.ConfigurationErrorsException(
                    MessageResources.ErrorConfigurationInvalidSectionType.GetMessage(
                        sectionName, typeof (T), configFilePath, config.GetType()),
                    configFilePath, 0);
            }

            return section;
        }


        /// <summary>
        /// 指定されたセクションから設定情報を取得します。
        /// </summary>
        /// <typeparam name="T">設定情報に対応するクラス。</typeparam>
        /// <param name="sectionName">セクション名。</param>
        /// <returns>設定情報。</returns>
        public override T TryGetAppConfigSection<T>(string sectionName)
        {
            ArgumentChecker.CheckNotNull("sectionName", sectionName);

            object config = WebConfigurationManager.GetSection(sectionName);

            // A missing section and a wrongly typed one both end up as null here, so callers
            // cannot tell them apart.
            T section = config as T;

            return section;
        }
    }
}
