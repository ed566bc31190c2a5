/*
 * Registers the data copy services in a Unity container when the container initializes this
 * extension, after first logging through a shared helper. The manager, flow controller, data
 * accessor factory, mapping copy strategy, instantiation strategy, data type manager and type
 * conversion strategy use ContainerControlledLifetimeManager, so each container hands out one
 * shared instance of each. The entry manager, data context and data copy context have no lifetime
 * manager, so Unity's default creates a new instance on every resolve.
 */
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// データコピーライブラリの拡張機能クラスです。
    /// </summary>
    public class DataCopyExtension : UnityContainerExtension
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// 初期化メソッドです。
        /// </summary>
        protected override void Initialize()
        {
            // GetType() yields the runtime type, so a subclass of this extension is the type
            // passed to the helper; the call runs before any registration.
            UnityContainerExtensionUtility.LogMessage(_log, GetType(), Container);

            // データコピーマネージャ
            this.Container.RegisterType<DataCopyManager>(new ContainerControlledLifetimeManager());

            // データコピーフローコントローラ
            this.Container.RegisterType<IDataCopyFlowController, DataCopyFlowController>(
                new ContainerControlledLifetimeManager());

            // データアクセサファクトリ
            this.Container.RegisterType<IDataAccessorFactory, DataAccessorFactory>(
                new ContainerControlledLifetimeManager());

            // データコピー
            this.Container.RegisterType<IDataCopyStrategy, MappingDataCopyStrategy>(
                new ContainerControlledLifetimeManager());

            // データインスタンス化
            this.Container.RegisterType<IDataInstantiationStrategy, DataInstantiationStrategy>(
                new ContainerControlledLifetimeManager());

            // データ種別管理
            this.Container.RegisterType<IDataTypeManager, DataTypeManager>(
                new ContainerControlledLifetimeManager());

            // 型変換
            this.Container.RegisterType<IDataTypeConversionStrategy, DataTypeConversionStrategy>(
                new ContainerControlledLifetimeManager());

            // データエントリ管理
            this.Container.RegisterType<IDataEntryManager, DataEntryManager>();

            // データコンテキスト
            this.Container.RegisterType<IDataContext, DataContext>();

            // データコピーコンテキスト
            this.Container.RegisterType<IDataCopyContext, DataCopyContext>();
        }
    }
}
