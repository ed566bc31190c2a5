/*
 * A template for building a ServiceHost. CreateServiceHost makes the host through
 * InternalCreateServiceHost, then walks its description top-down: a hook for the service, then
 * endpoint addition, then for each endpoint a hook for the endpoint, its contract and each of its
 * operations in turn. Every hook here is empty, so this base class alone returns a plain
 * ServiceHost with only what its constructor supplies. Subclasses override the hooks to add
 * endpoints and change settings.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// <see cref="IServiceHostBuilder"/>のベースクラスを提供します。
    /// </summary>
    public class ServiceHostBuilderBase : IServiceHostBuilder
    {
        /// <summary>
        /// 指定された型の<see cref="System.ServiceModel.ServiceHost"/>を指定した基本アドレスに基いて作成する機能を提供します。
        /// </summary>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">
        /// ホストを実行する際の基本アドレス情報を格納した配列。
        /// </param>
        /// <returns>
        /// 作成したサービスホストのインスタンス。
        /// </returns>
        public ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            // The host must exist first, because the description walked next belongs to this host
            // instance.
            ServiceHost serviceHost = InternalCreateServiceHost(serviceType, baseAddresses);
            BuildServiceDescription(serviceHost, serviceType, baseAddresses);
            return serviceHost;
        }

        /// <summary>
        /// サービスの説明部を組み立てる機能を提供します。
        /// </summary>
        /// <param name="serviceHost">サービスホストのインスタンス。</param>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">
        /// ホストを実行する際の基本アドレス情報を格納した配列。
        /// </param>
        protected void BuildServiceDescription(
            ServiceHost serviceHost, Type serviceType, Uri[] baseAddresses)
        {
            ServiceDescription serviceDescription = serviceHost.Description;
            // The service hook runs before AddServiceEndpoints, so it sees only endpoints already
            // in the description, not the ones added next.
            ConfigureServiceDescription(serviceDescription);

            // Endpoints added here are walked by the loop below, because that loop reads the
            // description after this call.
            AddServiceEndpoints(serviceHost, serviceType, baseAddresses);

            // An empty endpoint list means no endpoint, contract or operation hook runs at all.
            foreach (ServiceEndpoint serviceEndpoint in serviceDescription.Endpoints)
            {
                BuildServiceEndpoint(serviceEndpoint);
            }
        }

        /// <summary>
        /// サービスのエンドポイントを組み立てる機能を提供します。
        /// </summary>
        /// <param name="serviceEndpoint">サービスのエンドポイント。</param>
        protected void BuildServiceEndpoint(ServiceEndpoint serviceEndpoint)
        {
            ConfigureServiceEndpoint(serviceEndpoint);
            // The contract is built once per endpoint, so a contract used by several endpoints
            // goes through its hooks once for each of them.
            BuildContractDescription(serviceEndpoint.Contract);
        }

        /// <summary>
        /// コントラクトの説明部を組み立てる機能を提供します
        /// </summary>
        /// <param name="contractDescription">コントラクトの説明部。</param>
        protected void BuildContractDescription(ContractDescription contractDescription)
        {
            // The contract hook always runs before any of its operation hooks.
            ConfigureContractDescription(contractDescription);

            foreach (OperationDescription operationDescription in contractDescription.Operations)
            {
                ConfigureOperationDescription(operationDescription);
            }
        }

        /// <summary>
        /// 指定された型の<see cref="System.ServiceModel.ServiceHost"/>を指定した
        /// 基本アドレスに基づき作成する機能を提供します。
        /// </summary>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">
        /// ホストを実行する際の基本アドレス情報を格納した配列。
        /// </param>
        /// <returns>作成したサービスホストのインスタンス。</returns>
        protected virtual ServiceHost InternalCreateServiceHost(
            Type serviceType, Uri[] baseAddresses)
        {
            // Subclasses can override this to return a derived host; the rest of the build uses
            // whatever instance is returned.
            return new ServiceHost(serviceType, baseAddresses);
        }

        /// <summary>
        /// サービスのエンドポイントを<see cref="System.ServiceModel.ServiceHost"/>に追加する機能を提供します。
        /// </summary>
        /// <param name="serviceHost">サービスホストのインスタンス。</param>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">
        /// ホストを実行する際の基本アドレス情報を格納した配列。
        /// </param>
        protected virtual void AddServiceEndpoints(
            ServiceHost serviceHost, Type serviceType, Uri[] baseAddresses)
        {
        }

        /// <summary>
        /// サービスの説明部を設定する機能を提供します。
        /// </summary>
        /// <param name="serviceDescription">サービスの説明部。</param>
        protected virtual void ConfigureServiceDescription(ServiceDescription serviceDescription)
        {
        }

        /// <summary>
        /// サービスのエンドポイントを設定する機能を提供します。
        /// </summary>
        /// <param name="serviceEndpoint">サービスのエンドポイント。</param>
        protected virtual void ConfigureServiceEndpoint(ServiceEndpoint serviceEndpoint)
        {
        }

        /// <summary>
        /// コントラクトの説明部を設定する機能を提供します。
        /// </summary>
        /// <param name="contractDescription">コントラクトの説明部。</param>
        protected virtual void ConfigureContractDescription(ContractDescription contractDescription)
        {
        }

        /// <summary>
        /// 操作の説明部を設定する機能を提供します。
        /// </summary>
        /// <param name="operationDescription">操作の説明部。</param>
        protected virtual void ConfigureOperationDescription(OperationDescription operationDescription)
        {
        }
    }
}
