using System;
using Ixlazo.Logging;
using Ixlazo.Properties;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using System.Reflection;

namespace Ixlazo.Unity
{
    /// <summary>
    /// <para>
    /// Runtime で構成ファイルを読み込み、<see cref="IUnityContainer"/>を構成するクラスです。
    /// <see cref="IUnityContainerLoader"/>を実装しているので、
    /// <see cref="UnityContainerFactory"/>での生成に利用できます。
    /// </para>
    /// <para>
    /// <see cref="RuntimeUnityContainerLoader.LogContainerImporter"/>は
    /// <see cref="RuntimeUnityContainerLoader.LogConfigurationPath"/>で指定した構成ファイルを
    /// <see cref="UnityConfigurationSection"/>の名前がパスと同名で読み込みます。
    /// </para>
    /// <para>
    /// <see cref="RuntimeUnityContainerLoader.BootstrapContainerImporter"/>は
    /// <see cref="RuntimeUnityContainerLoader.BootstrapConfigurationPath"/>で指定した構成ファイルを
    /// <see cref="UnityConfigurationSection"/>の名前がパスと同名で読み込みます。
    /// </para>
    /// <para>
    /// <see cref="RuntimeUnityContainerLoader.FrameworkContainerImporter"/> は
    /// <see cref="RuntimeUnityContainerLoader.FrameworkConfigurationPath"/>で指定した構成ファイルを
    /// <see cref="UnityConfigurationSection"/>の名前がパスと同名で読み込みます。
    /// </para>
    /// <para>
    /// <see cref="RuntimeUnityContainerLoader.ApplicationCommonContainerImporter"/>は
    /// <see cref="RuntimeUnityContainerLoader.ApplicationConfigurationPath"/>で指定した構成ファイルを
    /// <see cref="UnityConfigurationSection"/>の名前がパスと同名で読み込みます。
    /// </para>
    /// <para>
    /// <see cref="LoadApplicationContainer"/>は
    /// <see cref="RuntimeUnityContainerLoader.ApplicationCommonContainerImporter"/>の構成ファイル及び
    /// アプリケーションアセンブリ名に該当する名前の構成ファイルを
    /// <see cref="UnityConfigurationSection"/>の名前がパスと同名で読み込みます。
    /// </para>
    /// <para>
    /// <see cref="RuntimeUnityContainerLoader"/>は、
    /// <see cref="ImportManager"/>で読み込んだ構成ファイルを
    /// <see cref="IUnityContainerImporter"/>をキーに管理し、構成ファイルの重複読み込みを防ぐことができます。
    /// </para>
    /// </summary>
    public class RuntimeUnityContainerLoader : IUnityContainerLoader
    {
        /// <summary>
        /// ログ用の構成ファイルのパス
        /// </summary>
        public const string LogConfigurationPath = "IxlazoLog.config";

        /// <summary>
        /// ブートストラップ用の構成ファイルのパス
        /// </summary>
        public const string BootstrapConfigurationPath = "IxlazoBootstrap.config";

        /// <summary>
        /// フレームワーク用の構成ファイルのパス
        /// </summary>
        public const string FrameworkConfigurationPath = "IxlazoFramework.config";

        /// <summary>
        /// アプリケーション共通用の構成ファイルのパス
        /// </summary>
        public const string ApplicationConfigurationPath = "IxlazoApplication.config";

        /// <summary>
        /// ログ用の<see cref="IUnityContainer"/>インポータを取得・設定します。
        /// </summary>
        public IUnityContainerImporter LogContainerImporter { get; set; }

        /// <summary>
        /// ブートストラップ用の<see cref="IUnityContainer"/>インポータを取得・設定します。
        /// </summary>
        public IUnityContainerImporter BootstrapContainerImporter { get; set; }

        /// <summary>
        /// フレームワーク用の<see cref="IUnityContainer"/>インポータを取得・設定します。
        /// </summary>
        public IUnityContainerImporter FrameworkContainerImporter { get; set; }

        /// <summary>
        /// アプリケーション共通用の<see cref="IUnityContainer"/>インポータを取得・設定します。
        /// </summary>
        public IUnityContainerImporter ApplicationCommonContainerImporter { get; set; }

        /// <summary>
        /// <see cref="IUnityContainer"/>インポートの管理を行う<see cref="IUnityContainerImportManager"/>を取得・設定します。
        /// </summary>
        public IUnityContainerImportManager ImportManager { get; set; }

        /// <summary>
        /// 初期化します。
        /// </summary>
        public RuntimeUnityContainerLoader()
        {
            // Every loader except the log loader goes through this manager, which tracks imported
            // files per importer so that the same file is not applied twice.
            ImportManager = new UnityContainerImportManager();
            LogContainerImporter = new FileConfigUnityContainerImporter(LogConfigurationPath);

            // Only the log importer has ThrowOnError switched off. The bootstrap, framework and
            // application importers below keep the importer's default behaviour.
            LogContainerImporter.ThrowOnError = false;
            BootstrapContainerImporter = new FileConfigUnityContainerImporter(BootstrapConfigurationPath);
            FrameworkContainerImporter = new FileConfigUnityContainerImporter(FrameworkConfigurationPath);
            ApplicationCommonContainerImporter = new FileConfigUnityContainerImporter(ApplicationConfigurationPath);
        }

        /// <summary>
        /// ログ用の<see cref="IUnityContainer"/>の構成を読み込みます。
        /// </summary>
        /// <param name="container">ログ用<see cref="IUnityContainer"/>。</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="container"/>にnullを指定した時。</exception>
        public virtual void LoadLogContainer(IUnityContainer container)
        {
            // This call bypasses ImportManager and writes no info message, so calling it twice
            // imports the log file twice.
            LogContainerImporter.Import(container);
        }

        /// <summary>
        /// ブートストラップ用の<see cref="IUnityContainer"/>の構成を読み込みます。
        /// </summary>
        /// <param name="container">ブートストラップ用<see cref="IUnityContainer"/>。</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="container"/>にnullを指定した時。</exception>
        /// <exception cref="System.InvalidOperationException"><paramref name="container"/>が何らかの原因により
        /// 読み込みに失敗した時。</exception>
        /// <exception cref="System.Configuration.ConfigurationErrorsException">構成ファイル構文に誤りがあった場合など、
        /// 構成ファイルの解析に失敗した場合。</exception>
        public virtual void LoadBootstrapContainer(IUnityContainer container)
        {
            // The message is written before the import runs, so it still appears when the import
            // then throws.
            var log = LogManager.GetLogger();
            if (log.IsInfoEnabled)
            {
                log.Info(MessageResources.InfoUnityLoadConfiguration
                    .GetMessage(BootstrapContainerImporter,
                                UnityContainerUtility.GetContainerType(container),
                                UnityContainerUtility.GetContainerName(container),
                                GetType()));
            }

            // This passes through ImportManager, so a second call for the same container and
            // importer does not re-read the bootstrap file.
            ImportManager.ExtractImporter(container, BootstrapContainerImporter);
        }

        /// <summary>
        /// フレームワーク用の<see cref="IUnityContainer"/>の構成を読み込みます。
        /// </summary>
        /// <param name="container">フレームワーク用<see cref="IUnityContainer"/>。</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="container"/>にnullを指定した時。</exception>
        /// <exception cref="System.InvalidOperationException"><paramref name="container"/>が何らかの原因により
        /// 読み込みに失敗した時。</exception>
        /// <exception cref="System.Configuration.ConfigurationErrorsException">構成ファイル構文に誤りがあった場合など、
        /// 構成ファイルの解析に失敗した場合。</exception>
        public virtual void LoadFrameworkContainer(IUnityContainer container)
        {
            var log = LogManager.GetLogger();
            if (log.IsInfoEnabled)
            {
                log.Info(MessageResources.InfoUnityLoadConfiguration
                    .GetMessage(FrameworkContainerImporter,
                                UnityContainerUtility.GetContainerType(container),
                                UnityContainerUtility.GetContainerName(container),
                                GetType()));
            }
            
            // As with the bootstrap file, repeated calls go through ImportManager so the framework
            // file is not read twice.
            ImportManager.ExtractImporter(container, FrameworkContainerImporter);
        }

        /// <summary>
        /// アプリケーションケーション用の<see cref="IUnityContainer"/>の構成を読み込みます。
        /// </summary>
        /// <param name="container">アプリケーションケーション用<see cref="IUnityContainer"/>。</param>
        /// <param name="assemblyName">読み込みの起点となるアプリケーションを表す<see cref="AssemblyName"/>。
        /// アプリケーションアセンブリ名のアプリケーション設定ファイル
        /// (<see cref="RuntimeUnityContainerLoader.ApplicationCommonContainerImporter"/>と
        /// 同じフォルダにある、<see cref="AssemblyName.Name"/>に".config"を追加した名前の<see cref="FileConfigUnityContainerImporter"/>)を読み込みます。
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="container"/>または<paramref name="assemblyName"/>にnullを指定した時。</exception>
        /// <exception cref="System.InvalidOperationException"><paramref name="container"/>が何らかの原因により
        /// 読み込みに失敗した時。</exception>
        /// <exception cref="System.Configuration.ConfigurationErrorsException">構成ファイル構文に誤りがあった場合など、
        /// 構成ファイルの解析に失敗した場合。</exception>
        public virtual void LoadApplicationContainer(IUnityContainer container, AssemblyName assemblyName)
        {
            // The common application file is applied first, and the assembly-specific file second.
            // Settings from the assembly file therefore land on top of the common ones.
            InternalLoadApplicationCommonContainer(container);
            InternalLoadApplicationContainer(container, assemblyName);
        }

        /// <summary>
        /// アプリケーションケーション用の<see cref="IUnityContainer"/>の構成を読み込みます。
        /// </summary>
        /// <param name="container">アプリケーションケーション用<see cref="IUnityContainer"/>。</param>
        protected virtual void InternalLoadApplicationCommonContainer(IUnityContainer container)
        {
            var log = LogManager.GetLogger();
            if (log.IsInfoEnabled)
            {
                log.Info(MessageResources.InfoUnityLoadConfiguration
                    .GetMessage(ApplicationCommonContainerImporter,
                                UnityContainerUtility.GetContainerType(container),
                                UnityContainerUtility.GetContainerName(container),
                                GetType()));
            }
            // Because this goes through ImportManager, loading several applications into one
            // container reads the common file only once.
            ImportManager.ExtractImporter(container, ApplicationCommonContainerImporter);
        }

        /// <summary>
        /// アプリケーションケーション用の<see cref="IUnityContainer"/>の構成を読み込みます。
        /// </summary>
        /// <param name="container">アプリケーションケーション用<see cref="IUnityContainer"/>。</param>
        /// <param name="assemblyName">読み込みの起点となるアプリケーションを表す<see cref="AssemblyName"/>。
        /// アプリケーションアセンブリ名のアプリケーション設定ファイル
        /// (<see cref="RuntimeUnityContainerLoader.ApplicationCommonContainerImporter"/>と
        /// 同じフォルダにある、<see cref="AssemblyName.Name"/>に".config"を追加した名前の<see cref="FileConfigUnityContainerImporter"/>)を読み込みます。
        /// </param>
        protected virtual void InternalLoadApplicationContainer(IUnityContainer container, AssemblyName assemblyName)
        {
            // A new importer instance is built on every call. Whether the per-assembly file counts
            // as already loaded is decided by ImportManager, not by this method.
            var importer = CreateApplicationContainerImporter(assemblyName);

            var log = LogManager.GetLogger();

            if (log.IsInfoEnabled)
            {
                log.Info(MessageResources.InfoUnityLoadConfiguration
                    .GetMessage(importer, 
                                UnityContainerUtility.GetContainerType(container),
                                UnityContainerUtility.GetContainerName(container),
                                GetType()));
            }
            // The log message above already names this importer, so the file path shows in the log
            // before any import error can occur.
            ImportManager.ExtractImporter(container, importer);
        }

        /// <summary>
        /// <paramref name="assemblyName"/>から名前を取得します。
        /// 取得した名前の構成ファイルを読み込むと
        /// 同じ構成ファイルを複数回読み込まなくなります。
        /// </summary>
        /// <param name="assemblyName">アプリケーションアセンブリ名。</param>
        /// <returns>アプリケーションの名前。</returns>
        public virtual string GetApplicationName(AssemblyName assemblyName)
        {
            // This returns FullName, which also carries version, culture and public key token. The
            // importer path below uses only Name, so two assemblies with the same Name but
            // different versions get different application names yet the same ".config" file.
            return assemblyName.FullName;
        }

        /// <summary>
        ///  アプリケーションの構成ファイルに対応する<see cref="IUnityContainerImporter"/>を生成します。
        /// <paramref name="assemblyName"/>の<see cref="AssemblyName.Name"/>に".config"を追加した名前の<see cref="FileConfigUnityContainerImporter"/>を
        /// 返します。
        /// </summary>
        /// <param name="assemblyName">アプリケーションアセンブリ名。</param>
        /// <returns>アプリケーション用の<see cref="IUnityContainerImporter"/>。</returns>
        protected virtual IUnityContainerImporter CreateApplicationContainerImporter(AssemblyName assemblyName)
        {
            // The path is the bare Name plus ".config", for example an assembly named "Sales"
            // gives "Sales.config". How a relative path is resolved is left to
            // FileConfigUnityContainerImporter.
            return new FileConfigUnityContainerImporter() { ConfigurationPath = assemblyName.Name + ".config" };
        }

    }
}
