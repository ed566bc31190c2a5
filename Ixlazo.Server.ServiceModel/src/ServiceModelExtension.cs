/*
 * A Unity container extension that wires the ServiceModel layer. Initialize registers
 * per-container singleton defaults for the error handler, instance provider factory, WCF
 * configuration manager and host type name resolver, then Setup registers three named builder and
 * manager pairs. Each pair shares a name: unnamed, "Mtom" or "MtomStreamed". Each manager's
 * Builder is resolved by that name, so the "Mtom" manager gets the builder configured with
 * MtomBinding. Registrations go through virtual methods, so subclasses can change or add
 * combinations.
 */
using Microsoft.Practices.Unity;
using System.ServiceModel.Dispatcher;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// IXLAZO Serverの機能拡張向け、ServicModel Extensionを提供します。
    /// </summary>
    public class ServiceModelExtension : UnityContainerExtension
    {
        /// <summary>
        /// A single static logger is shared by all instances of this extension.
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// IXLAZO Serverの機能拡張向け、ServicModel Extensionの初期化機能を提供します。
        /// </summary>
        protected override void Initialize()
        {
            // The log call comes before any registration is made.
            UnityContainerExtensionUtility.LogMessage(_log, GetType(), Container);
            // ContainerControlledLifetimeManager makes each registration a singleton per
            // container, so every manager and builder resolved later shares these instances.
            Container.RegisterType<IErrorHandler, DefaultErrorHandler>(
                new ContainerControlledLifetimeManager());
            Container.RegisterType<IInstanceProviderFactory, DefaultInstanceProviderFactory>(
                new ContainerControlledLifetimeManager());
            Container.RegisterType<IWcfServiceConfigurationManager, WcfServiceConfigurationManager>(
                new ContainerControlledLifetimeManager());
            Container.RegisterType<IServiceHostTypeNameManager, ResolveFromVirtualPathServiceHostTypeNameManager>(
                new ContainerControlledLifetimeManager());
            // Setup comes last. Its registrations refer to the interfaces above through
            // ResolvedParameter, which is resolved when a manager or builder is itself resolved.
            Setup();
        }

        /// <summary>
        /// <see cref="IServiceHostBuilder"/> の初期化設定機能を提供する
        /// <see cref="IServiceHostManager"/> を構成します
        /// </summary>
        protected virtual void Setup()
        {
            // The unnamed default builder uses the wsHttpBinding section with configuration
            // "DefaultBinding". All three builders here pass false for metadata exchange.
            RegisterServiceHostBuilder(null, false, "wsHttpBinding",
                                       "DefaultBinding",
                                       "DefaultServiceBehavior",
                                       "DefaultEndpointBehavior");

            // Null for both names registers the unnamed manager and ties it to the unnamed builder
            // above.
            RegisterServiceHostManager(null, null);

            // Same binding section as the default but a different binding configuration name. Only
            // the "Mtom" manager resolves this builder.
            RegisterServiceHostBuilder("Mtom", false, "wsHttpBinding",
                                       "MtomBinding",
                                       "DefaultServiceBehavior",
                                       "DefaultEndpointBehavior");

            RegisterServiceHostManager("Mtom", "Mtom");

            // Unlike the other two, this builder uses the basicHttpBinding section.
            RegisterServiceHostBuilder("MtomStreamed", false,
                                       "basicHttpBinding",
                                       "MtomStreamedBinding",
                                       "DefaultServiceBehavior",
                                       "DefaultEndpointBehavior");

            // Manager and builder names match here as well, so resolving IServiceHostManager
            // "MtomStreamed" uses the basicHttpBinding builder.
            RegisterServiceHostManager("MtomStreamed", "MtomStreamed");
        }

        /// <summary>
        /// エンドポイント情報の種類を指定して当該処理で使用する
        /// <see cref="IxlazoServiceHostManager"/> をコンテナに登録する機能を提供します
        /// </summary>
        /// <param name="managerName">
        /// 登録する <see cref="IServiceHostManager"/> の登録名
        /// </param>
        /// <param name="builderName">
        /// 使用する <see cref="IServiceHostBuilder"/> の登録名
        /// </param>
        protected virtual void RegisterServiceHostManager(string managerName, string builderName)
        {
            // Only Builder depends on builderName. InstanceProviderFactory and ErrorHandler always
            // resolve the unnamed registrations, so every manager shares the same handler and
            // factory singletons.
            Container.RegisterType<IServiceHostManager, IxlazoServiceHostManager>(managerName,
                                                                                      new ContainerControlledLifetimeManager(),
                                                                                      new InjectionProperty("Builder",
                                                                                                            new ResolvedParameter
                                                                                                                <IServiceHostBuilder>(
                                                                                                                builderName)),
                                                                                      new InjectionProperty(
                                                                                          "InstanceProviderFactory",
                                                                                          new ResolvedParameter
                                                                                              <IInstanceProviderFactory>()),
                                                                                      new InjectionProperty(
                                                                                          "ErrorHandler",
                                                                                          new ResolvedParameter
                                                                                              <IErrorHandler>()));
        }

        /// <summary>
        /// ビルダー名、メタデータ公開の有無、バインディングセクション名、バインディング構成名、
        /// サービスビヘイビア構成名、エンドポイントビヘイビア構成名を受取り
        /// <see cref="IServiceHostBuilder"/>をコンテナに登録する機能を提供します
        /// </summary>
        /// <param name="builderName">登録する <see cref="IServiceHostBuilder"/> コンポーネントの登録名</param>
        /// <param name="metadataExchangeEnabled">メタデータ公開の有無を表すフラグ</param>
        /// <param name="bindingSectionName">使用するバインディングセクションの名称</param>
        /// <param name="bindingConfigurationName">使用するバインディング構成の名称</param>
        /// <param name="serviceBehaviorConfigurationName">使用するサービスビヘイビア構成の名称</param>
        /// <param name="endpointBehaviorConfigurationName">使用するエンドポイントビヘイビア構成の名称</param>
        protected virtual void RegisterServiceHostBuilder(
            string builderName, bool metadataExchangeEnabled, string bindingSectionName,
            string bindingConfigurationName, string serviceBehaviorConfigurationName,
            string endpointBehaviorConfigurationName)
        {
            // The configuration names are injected as literal property values, and nothing here
            // checks that matching sections exist. Each name gets its own singleton builder, which
            // serves every host its manager creates.
            Container.RegisterType<IServiceHostBuilder, DefaultServiceHostBuilder>(
                builderName, new ContainerControlledLifetimeManager(),
                new InjectionProperty("ConfigurationManager",
                                      new ResolvedParameter<IWcfServiceConfigurationManager>()),
                new InjectionProperty("MetadataExchangeEnabled", metadataExchangeEnabled),
                new InjectionProperty("BindingSectionName", bindingSectionName),
                new InjectionProperty("BindingConfigurationName", bindingConfigurationName),
                new InjectionProperty("ServiceBehaviorConfigurationName",
                                      serviceBehaviorConfigurationName),
                new InjectionProperty("EndpointBehaviorConfigurationName",
                                      endpointBehaviorConfigurationName));
        }
    }
}
