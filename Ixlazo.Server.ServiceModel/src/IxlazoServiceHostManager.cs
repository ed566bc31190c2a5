/*
 * Builds a WCF ServiceHost through the injected builder, then adds service behaviors that carry
 * the injected error handler and instance provider factory. Outside ASP.NET compatibility mode, it
 * tracks open hosts in a static list and runs framework shutdown when the last one closes. Unity
 * fills the three [Dependency] properties, and they must be set before CreateServiceHost is
 * called.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// <see cref="IServiceHostManager"/> の初期化機能を提供します
    /// </summary>
    public class IxlazoServiceHostManager : IServiceHostManager
    {
        /// <summary>
        /// サービスホスト情報を組み立てる <see cref="IServiceHostBuilder"/> のインスタンスを取得または、設定します。
        /// </summary>
        [Dependency]
        public IServiceHostBuilder Builder { get; set; }

        /// <summary>
        /// エラーハンドラのインスタンスを取得または、設定します。
        /// </summary>
        [Dependency]
        public IErrorHandler ErrorHandler { get; set; }

        /// <summary>
        /// インスタンスプロバイダファクトリを取得または、設定します。
        /// </summary>
        [Dependency]
        public IInstanceProviderFactory InstanceProviderFactory { get; set; }

        /// <summary>
        /// サービスマネージャが使用するサービスホスト情報を組み立てる <see cref="IServiceHostBuilder"/> コンポーネントの登録名を指定し、
        /// <see cref="IServiceHostBuilder"/> による <see cref="System.ServiceModel.ServiceHost"/> の初期化に先駆け実行が必要な
        /// ErrorHandler及びInstanceProviderの設定を行う機能を提供します
        /// </summary>
        /// <param name="serviceType">サービスの型情報</param>
        /// <param name="baseAddresses">使用するアドレス</param>
        /// <returns>インスタンスプロバイダ、ビヘイビア等をセットアップしたサービスホストのインスタンス</returns>
        public virtual ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            // The builder must produce the host and its description first, because the following
            // steps add behaviors to that description and hook its events.
            ServiceHost serviceHost = Builder.CreateServiceHost(serviceType, baseAddresses);
            SetErrorHandler(serviceHost);
            SetInstanceProvider(serviceHost);
            RegisterTerminationListener(serviceHost);
            return serviceHost;

        }

        /// <summary>
        /// <para>ASPNet Compatibility以外の登録済みのホスティング環境の終了をトリガーに、IXLAZO Server Frameworkの終了処理を実行します。</para>
        /// <para>注意：複数台のインスタンスを異なるホストで稼働する場合、サービスのいずれかを経由した終了リクエストを全てのサービスホストで受け付けアプリケーション全体をシャットダウンする可能性があります。</para>
        /// <para>責任共有モデルに則って、終了処理の実行判定をOSの管理下で動作するServiceManagerの責任とする場合は、独自のenterpriseServiceBlockとしてサービスマネージャを作成しUnityにてオーバーライド記載してください。</para>
        /// </summary>
        /// <param name="serviceHost">ServiceHostControllerによって管理されるサービスのインスタンス。</param>
        protected virtual void RegisterTerminationListener(ServiceHost serviceHost)
        {
            // Under ASP.NET compatibility no listeners are registered, so closing a host never
            // calls Terminate from here.
            if (!ServiceHostingEnvironment.AspNetCompatibilityEnabled)
            {
                serviceHost.Opening += delegate { };

                // A host counts only once Opened fires, so a host that fails before opening never
                // enters the list.
                serviceHost.Opened += delegate { _activeServiceHosts.Add(serviceHost); };

                serviceHost.Closed += delegate
                                          {
                                              // The list is static and shared by every instance of
                                              // this class. For example, with two hosts open,
                                              // closing one leaves a count of 1 and nothing
                                              // happens; closing the second leaves 0, and if the
                                              // framework is initialized Terminate runs.
                                              _activeServiceHosts.Remove(serviceHost);
                                              // The Initialized check keeps Terminate from running
                                              // while the framework is not initialized.
                                              if (IxlazoServicesFramework.Initialized && _activeServiceHosts.Count == 0)
                                              {
                                                  Terminate();
                                              }
                                          };
            }
        }
        
        /// <summary>
        /// IXLAZO Server Framework for .NETの終了処理を実行します
        /// </summary>
        protected virtual void Terminate()
        {
            // This is virtual, so a subclass can replace or suppress the whole-framework shutdown.
            IxlazoServicesFramework.Exit();
        }

        /// <summary>
        /// サービスホストにエラーハンドラを設定するビヘイビアを追加します。
        /// </summary>
        /// <param name="serviceHost">
        /// ServiceHostControllerによって管理されるサービスのインスタンス。
        /// </param>
        protected virtual void SetErrorHandler(ServiceHost serviceHost)
        {
            // A new behavior is added on each call. ServiceModelExtension registers the handler it
            // carries as a per-container singleton, so every host gets the same instance.
            SetErrorHandlerBehavior behabior = new SetErrorHandlerBehavior();
            behabior.ErrorHandler = ErrorHandler;
            serviceHost.Description.Behaviors.Add(behabior);
        }

        /// <summary>
        /// サービスホストにインスタンスプロバイダを設定するビヘイビアを追加します。
        /// </summary>
        /// <param name="serviceHost">
        /// ServiceHostControllerによって管理されるサービスのインスタンス。
        /// </param>
        protected virtual void SetInstanceProvider(ServiceHost serviceHost)
        {
            // Built the same way as the error handler behavior: the injected factory is handed to
            // a new behavior added to the host description.
            SetInstanceProviderBehavior behabior = new SetInstanceProviderBehavior();
            behabior.InstanceProviderFactory = InstanceProviderFactory;
            serviceHost.Description.Behaviors.Add(behabior);
        }

        /// <summary>
        /// Static, so it holds the hosts opened through every instance of this class, whatever its
        /// registration name.
        /// </summary>
        private static List<ServiceHost> _activeServiceHosts = new List<ServiceHost>();

    }
}
