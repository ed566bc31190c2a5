/*
 * Runs when the extension is added to a Unity container. It logs the extension and container, then
 * registers BizLogicManager as a container-wide singleton. It also registers three named sets of
 * IBizLogicExecutor and IBizLogicInfoManager implementations: "ClientBizLogic" for in-process POCO
 * logic, "WcfProxy", and the name held in WcfChannelFactoryBizLogicExecutor.InstanceName. A caller
 * chooses a set by resolving the interface with that name. ContainerControlledLifetimeManager
 * gives one instance per interface and name in each container.
 */
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// ビジネスロジック機能を提供する、Unity拡張クラスです。
    /// </summary>
    public class BizLogicExtension : UnityContainerExtension
    {
        /// <summary>
        /// ロガー。
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// <see cref="IUnityContainer"/> を拡張するとき限定で動作する初期化処理を実行します。
        /// </summary>
        protected override void Initialize()
        {
            // ログを出力する。
            UnityContainerExtensionUtility.LogMessage(_log, this.GetType(), this.Container);

            // BizLogicManager を登録する。
            this.Container.RegisterType<BizLogicManager>(new ContainerControlledLifetimeManager());

            // クライアント側ビジネスロジックを実行するコンポーネントを登録する。
            this.Container.RegisterType<IBizLogicExecutor, PocoBizLogicExecutor>("ClientBizLogic",
                new ContainerControlledLifetimeManager());
            // The info manager uses the same name as the executor above, so one name resolves a
            // matching pair.
            this.Container.RegisterType<IBizLogicInfoManager, PocoBizLogicInfoManager>("ClientBizLogic",
                new ContainerControlledLifetimeManager());
            // Only the "ClientBizLogic" set registers an IBizLogicTypeFilter; the other two names
            // have no filter registration here.
            this.Container.RegisterType<IBizLogicTypeFilter, PocoBizLogicTypeFilter>("ClientBizLogic",
                new ContainerControlledLifetimeManager());

            // サーバー側ビジネスロジックを実行するコンポーネントを登録する。
            this.Container.RegisterType<IBizLogicExecutor, WcfProxyBizLogicExecutor>("WcfProxy",
                new ContainerControlledLifetimeManager());
            // Keyed "WcfProxy" like its executor, so both halves of the proxy set resolve under
            // one name.
            this.Container.RegisterType<IBizLogicInfoManager, WcfProxyBizLogicInfoManager>("WcfProxy",
                new ContainerControlledLifetimeManager());

            // チャネルファクトリでサーバー側ビジネスロジックを実行するコンポーネントを登録する。
            this.Container.RegisterType<IBizLogicExecutor, WcfChannelFactoryBizLogicExecutor>(WcfChannelFactoryBizLogicExecutor.InstanceName,
                new ContainerControlledLifetimeManager());
            // Keyed by the executor's InstanceName constant rather than a literal, so the two
            // registrations share that name.
            this.Container.RegisterType<IBizLogicInfoManager, WcfChannelFactoryBizLogicInfoManager>(WcfChannelFactoryBizLogicExecutor.InstanceName,
                new ContainerControlledLifetimeManager());
        }
    }
}
