/*
 * Builds WCF service hosts from named configuration: an endpoint for each service contract, all
 * sharing one binding, an optional metadata exchange endpoint, and configured service and endpoint
 * behaviours that replace defaults of the same type. The configuration manager and the names are
 * set as properties before use. AddServiceEndpoints reads the binding section and configuration
 * names, and the two Configure methods read the behaviour configuration names. GetServiceContracts
 * decides which interfaces get endpoints, and it throws when a service has no contract or has two
 * contracts that share a configuration name.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Ixlazo.Server.ServiceModel.Properties;
using Ixlazo.ServiceModel;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// 構成ファイルのバインディング、ビヘイビア構成に基づいてサービスホストを組み立てる
    /// <see cref="IServiceHostBuilder"/>の既定の実装を提供します。
    /// </summary>
    /// <remarks>
    /// 各プロパティは<see cref="ServiceModelExtension.RegisterServiceHostBuilder"/>によって注入されます。
    /// </remarks>
    public class DefaultServiceHostBuilder : ServiceHostBuilderBase
    {
        /// <summary>
        /// バインディング、ビヘイビアを作成する<see cref="IWcfServiceConfigurationManager"/>を取得または設定します。
        /// </summary>
        public IWcfServiceConfigurationManager ConfigurationManager { get; set; }

        /// <summary>
        /// メタデータを公開するかどうかを取得または設定します。
        /// </summary>
        public bool MetadataExchangeEnabled { get; set; }

        /// <summary>
        /// 使用するバインディングセクションの名称を取得または設定します。
        /// </summary>
        public string BindingSectionName { get; set; }

        /// <summary>
        /// 使用するバインディング構成の名称を取得または設定します。
        /// </summary>
        public string BindingConfigurationName { get; set; }

        /// <summary>
        /// 使用するサービスビヘイビア構成の名称を取得または設定します。
        /// </summary>
        public string ServiceBehaviorConfigurationName { get; set; }

        /// <summary>
        /// 使用するエンドポイントビヘイビア構成の名称を取得または設定します。
        /// </summary>
        public string EndpointBehaviorConfigurationName { get; set; }

        /// <summary>
        /// サービスの型が実装するサービスコントラクトごとに、構成のバインディングを使用した
        /// エンドポイントを基本アドレスに追加します。
        /// </summary>
        /// <param name="serviceHost">サービスホストのインスタンス。</param>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        protected override void AddServiceEndpoints(ServiceHost serviceHost, Type serviceType, Uri[] baseAddresses)
        {
            // Null and empty arrays are rejected before the binding is built, since every endpoint
            // below is added with a relative address.
            if (baseAddresses == null || baseAddresses.Length == 0)
            {
                throw new InvalidOperationException(
                    MessageResources.ServiceModelBaseAddressesNotFound.GetMessage(serviceType));
            }

            // One binding instance is created here and shared by all the contract endpoints.
            Binding binding = ConfigurationManager.CreateBinding(BindingSectionName, BindingConfigurationName);

            // The endpoint address is relative, so a base address of the binding's scheme must exist.
            bool supported = false;
            foreach (Uri baseAddress in baseAddresses)
            {
                // The loop does not stop at a match; |= makes the result true if any base address
                // scheme equals the binding's, ignoring case, e.g. only an http base address with
                // an https binding leaves it false.
                supported |= string.Equals(baseAddress.Scheme, binding.Scheme, StringComparison.OrdinalIgnoreCase);
            }
            if (!supported)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorServiceModelBaseAddressesNotSupported.GetMessage(
                        serviceType, BindingSectionName, binding.Scheme));
            }

            foreach (Type contractType in GetServiceContracts(serviceType))
            {
                // An empty relative address puts each contract endpoint at the base address whose
                // scheme matches the binding.
                serviceHost.AddServiceEndpoint(contractType, binding, string.Empty);
            }

            if (MetadataExchangeEnabled)
            {
                // A ServiceMetadataBehavior that already exists is reused, because the behavior
                // collection is keyed by type and a second one of the same type could not be
                // added.
                ServiceMetadataBehavior metadataBehavior =
                    serviceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
                if (metadataBehavior == null)
                {
                    metadataBehavior = new ServiceMetadataBehavior();
                    serviceHost.Description.Behaviors.Add(metadataBehavior);
                }
                metadataBehavior.HttpGetEnabled = true;
                // The mex endpoint uses an HTTP metadata binding at the relative address mex, so
                // it resolves against an http base address, not against the binding's scheme.
                serviceHost.AddServiceEndpoint(
                    ServiceMetadataBehavior.MexContractName, MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
            }
        }

        /// <summary>
        /// サービスビヘイビア構成のビヘイビアをサービスの説明部に設定します。
        /// </summary>
        /// <param name="serviceDescription">サービスの説明部。</param>
        protected override void ConfigureServiceDescription(ServiceDescription serviceDescription)
        {
            // A configured behaviour replaces the one of the same type the host created by default.
            foreach (IServiceBehavior behavior in
                ConfigurationManager.CreateServiceBehaviors(ServiceBehaviorConfigurationName))
            {
                // Removing by type before Add is needed because the collection is keyed by type
                // and adding a second behaviour of a type already present throws; an empty
                // configured set leaves the description as it was.
                serviceDescription.Behaviors.Remove(behavior.GetType());
                serviceDescription.Behaviors.Add(behavior);
            }
        }

        /// <summary>
        /// エンドポイントビヘイビア構成のビヘイビアをエンドポイントに設定します。
        /// </summary>
        /// <param name="serviceEndpoint">サービスのエンドポイント。</param>
        protected override void ConfigureServiceEndpoint(ServiceEndpoint serviceEndpoint)
        {
            foreach (IEndpointBehavior behavior in
                ConfigurationManager.CreateEndpointBehaviors(EndpointBehaviorConfigurationName))
            {
                // The same replace-by-type rule applies to the behaviours of this single endpoint.
                serviceEndpoint.Behaviors.Remove(behavior.GetType());
                serviceEndpoint.Behaviors.Add(behavior);
            }
        }

        /// <summary>
        /// サービスの型が実装するサービスコントラクトの一覧を取得します。
        /// </summary>
        /// <param name="serviceType">サービスの型情報。</param>
        /// <returns>サービスコントラクトの型の一覧。</returns>
        protected virtual IList<Type> GetServiceContracts(Type serviceType)
        {
            List<Type> contracts = new List<Type>();
            Dictionary<string, Type> names = new Dictionary<string, Type>();
            // GetInterfaces also returns inherited interfaces, so each candidate is checked
            // against all the others.
            foreach (Type interfaceType in serviceType.GetInterfaces())
            {
                if (!WcfUtility.IsServiceContractType(interfaceType))
                {
                    continue;
                }
                // A contract that another contract of the service inherits is served through the
                // derived one.
                bool inherited = false;
                foreach (Type other in serviceType.GetInterfaces())
                {
                    // Worked case: for a service implementing IOrderAdmin : IOrder, both
                    // contracts, IOrder is assignable from IOrderAdmin and is skipped, so only
                    // IOrderAdmin gets an endpoint.
                    inherited |= other != interfaceType && interfaceType.IsAssignableFrom(other)
                                 && WcfUtility.IsServiceContractType(other);
                }
                if (inherited)
                {
                    continue;
                }

                ContractDescription contract = ContractDescription.GetContract(interfaceType);
                // ConfigurationName comes from the ServiceContract attribute and defaults to the
                // interface's full name; two kept contracts with the same name throw, naming both
                // types.
                string name = contract.ConfigurationName;
                Type duplicated;
                if (names.TryGetValue(name, out duplicated))
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorServiceModelServiceContractDuplicated.GetMessage(
                            serviceType, duplicated, interfaceType, name));
                }
                names.Add(name, interfaceType);
                contracts.Add(interfaceType);
            }

            // At least one contract of any inheritance chain is never skipped as inherited, so
            // this is reached only when no interface is a service contract.
            if (contracts.Count == 0)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorServiceModelServiceContractNotFound.GetMessage(serviceType));
            }
            return contracts;
        }
    }
}
