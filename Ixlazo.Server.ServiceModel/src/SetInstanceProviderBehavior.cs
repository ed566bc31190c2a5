using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// サービスへのインスタンスプロバイダの設定機能を提供します
    /// </summary>
    public class SetInstanceProviderBehavior : IServiceBehavior
    {
        /// <summary>
        /// インスタンスプロバイダファクトリを取得または、設定します
        /// </summary>
        public IInstanceProviderFactory InstanceProviderFactory { get; set; }

        /// <summary>
        /// 外部リソースのサポートメソッド。このメソッドでは、サポートなし
        /// </summary>
        /// <param name="serviceDescription">サービスの説明部</param>
        /// <param name="serviceHostBase">サービスホストのインスタンス</param>
        /// <param name="endpoints">サービスのエンドポイントの一覧</param>
        /// <param name="bindingParameters">バインディングパラメータの一覧</param>
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// サービスへのインスタンスプロバイダの設定を行います
        /// </summary>
        /// <param name="serviceDescription">サービスの型情報</param>
        /// <param name="serviceHostBase">サービスホストのインスタンス</param>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // One provider serves every endpoint of the service; system endpoints such as
            // metadata exchange keep the instance provider WCF gave them.
            IInstanceProvider instanceProvider = InstanceProviderFactory.CreateInstanceProvider(serviceDescription);
            foreach (ChannelDispatcherBase channelDispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher channelDispatcher = channelDispatcherBase as ChannelDispatcher;
                if (channelDispatcher == null)
                {
                    continue;
                }
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                {
                    if (!endpointDispatcher.IsSystemEndpoint)
                    {
                        endpointDispatcher.DispatchRuntime.InstanceProvider = instanceProvider;
                    }
                }
            }
        }

        /// <summary>
        /// 外部リソースのサポートメソッド。このメソッドでは、サポートなし
        /// </summary>
        /// <param name="serviceDescription">サービスの説明部</param>
        /// <param name="serviceHostBase">サービスホストのインスタンス</param>
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
