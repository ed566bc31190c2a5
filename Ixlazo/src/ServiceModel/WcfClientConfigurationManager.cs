/*
 * Answers questions about the WCF client endpoints declared in the application's
 * system.serviceModel/client configuration section. Each lookup reads the section through the
 * ClientSection property and scans its endpoints in configuration order, comparing names with an
 * ordinal, case-sensitive string.Equals. For a matching endpoint it returns the configured
 * address, optionally passed through the injected AddressReplaceManager, or wraps that address in
 * an EndpointAddress. It decides whether an endpoint fits a service contract type by comparing the
 * endpoint's contract with the contract's ConfigurationName or, when that is unset, the type's
 * full name. Unity fills the two dependency properties by property injection.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Microsoft.Practices.Unity;
using Ixlazo.Configuration;
using Ixlazo.Properties;
using Ixlazo.Reflection;
using System.Collections.Generic;
using System.ServiceModel.Channels;

#pragma warning disable 1591
namespace Ixlazo.ServiceModel
{
    public class WcfClientConfigurationManager : IWcfClientConfigurationManager
    {
        /// <summary>
        /// The Dependency attribute makes Unity assign this property when it builds up the
        /// instance.
        /// </summary>
        [Dependency]
        public IUnityContainer Container
        {
            get;
            set;
        }

        /// <summary>
        /// GetReplacedAddress calls into this directly, so it must be set before that method or
        /// GetReplacedEndpointAddress runs.
        /// </summary>
        [Dependency]
        public IAddressReplaceManager AddressReplaceManager
        {
            get;
            set;
        }

        public virtual IEnumerable<string> AllEndpointNames
        {
            get
            {
                // Names are yielded lazily in configuration order; the section is fetched when
                // enumeration starts, not when the property is read.
                foreach (ChannelEndpointElement endpoint in ClientSection.Endpoints)
                {
                    yield return endpoint.Name;
                }
            }
        }

        /// <summary>
        /// 指定されたサービスコントラクトが、指定したエンドポイント名の
        /// クライアント向け設定に適合するかを調べる。
        /// </summary>
        /// <param name="type">サービスコントラクトの種類</param>
        /// <param name="endpointName">エンドポイント名</param>
        /// <returns><c>true</c>：指定したエンドポイント名を使用できる時</returns>
        public virtual bool IsSupportedServiceContract(Type type, string endpointName)
        {
            // A null type, or a null or empty name, returns false before any lookup, so
            // GetChannelEndpointElement's null check is never reached from here.
            if ((type == null) || string.IsNullOrEmpty(endpointName))
            {
                return false;
            }

            // A type without a service contract attribute, as found by WcfUtility, cannot match
            // any endpoint.
            var serviceContractAttribute = WcfUtility.GetServiceContractAttribute(type);
            if (serviceContractAttribute == null)
            {
                return false;
            }

            var endpoint = GetChannelEndpointElement(endpointName);
            if (endpoint == null)
            {
                return false;
            }
            // Example: for a type Sample.IOrderService with ConfigurationName unset, an endpoint
            // whose contract is "Sample.IOrderService" matches. If ConfigurationName is "Orders",
            // only an endpoint with contract "Orders" matches.
            if (serviceContractAttribute.ConfigurationName == null)
            {
                return string.Equals(endpoint.Contract, type.FullName);
            }
            else
            {
                return string.Equals(
                    endpoint.Contract, serviceContractAttribute.ConfigurationName);
            }
        }

        /// <summary>
        /// 指定されたサービスコントラクトの種類に対応する、
        /// クライアント設定一覧から使用できるエンドポイント名を取得する。
        /// </summary>
        /// <param name="type">サービスコントラクトの種類</param>
        /// <returns>クライアント設定から使用できる対象エンドポイント名の一覧</returns>
        public IEnumerable<string> GetEndpointNames(Type type)
        {
            // Each candidate is checked by name through IsSupportedServiceContract, which looks
            // the endpoint up again. A null type yields an empty sequence.
            foreach (ChannelEndpointElement endpoint in ClientSection.Endpoints)
            {
                if (IsSupportedServiceContract(type, endpoint.Name))
                {
                    // 設定ファイルでは重複したエンドポイント名を定義できないため、
                    // エンドポイント名は重複しない。
                    yield return endpoint.Name;
                }
            }
        }

        /// <summary>
        /// 指定したエンドポイント名に対応するサービスアドレスを取得する。
        /// </summary>
        /// <param name="endpointName">エンドポイント名</param>
        /// <returns>エンドポイント名に対応するサービスアドレス</returns>
        public virtual Uri GetOriginalAddress(string endpointName)
        {
            // An unknown name gives null; a null name is rejected by GetChannelEndpointElement's
            // argument check.
            var endpoint = GetChannelEndpointElement(endpointName);
            if (endpoint == null)
            {
                return null;
            }
            return endpoint.Address;
        }

        /// <summary>
        /// 指定したエンドポイント名に対応するサービスアドレスを、
        /// エンドポイント名に対応するアドレスの置換え設定がコンテナに登録されて
        /// いれば、置換えた後のサービスアドレスを返す。
        /// </summary>
        /// <param name="endpointName">エンドポイント名</param>
        /// <returns>エンドポイント名に対応するサービスアドレスを、
        /// エンドポイント名に対応するアドレスの置換え設定がコンテナに登録されて
        /// いる場合は置換え後のサービスアドレス</returns>
        public virtual Uri GetReplacedAddress(string endpointName)
        {
            // Replacement is applied only when the name resolves to an address; otherwise null
            // comes back without consulting AddressReplaceManager.
            var address = this.GetOriginalAddress(endpointName);
            if (address == null)
            {
                return null;
            }

            // 指定したエンドポイント名に対応する置換え置換え設定が登録
            // されている場合は、置換え設定したサービスアドレスに置換える
            return this.AddressReplaceManager.Replace(address);
        }

        /// <summary>
        /// 指定したエンドポイント名に対応する<see cref="ChannelEndpointElement"/>
        /// 設定を返す。
        /// </summary>
        /// <param name="endpointName">エンドポイント名</param>
        /// <returns>エンドポイント名に対応する<see cref="ChannelEndpointElement"/>
        /// 設定</returns>
        public virtual ChannelEndpointElement GetChannelEndpointElement(string endpointName)
        {
            // Null is rejected, but an empty name is allowed and matches only an endpoint whose
            // name is empty. The first endpoint with an equal name wins.
            ArgumentChecker.CheckNotNull("endpointName", endpointName);
            foreach (ChannelEndpointElement endpoint in ClientSection.Endpoints)
            {
                if (string.Equals(endpoint.Name, endpointName))
                {
                    return endpoint;
                }
            }
            return null;
        }

        /// <summary>
        /// 指定したエンドポイント名と一致する現在のアプリケーション構成情報で
        /// サービスアドレスを検索し、見つかった場合はサービスアドレスを返す。
        /// </summary>
        /// <param name="endpointName">エンドポイント名</param>
        /// <returns>エンドポイント設定
        /// <para>指定したエンドポイント名と一致するエンドポイント設定が見つからな
        /// い場合は<c>null</c></para></returns>
        public virtual EndpointAddress GetOriginalEndpointAddress(string endpointName)
        {
            var address = GetOriginalAddress(endpointName);
            if (address == null)
            {
                return null;
            }
            // The Uri is wrapped on its own, with no identity or headers.
            return new EndpointAddress(address);
        }

        /// <summary>
        /// 指定したエンドポイント名と一致する現在のアプリケーション構成情報で
        /// サービスアドレスを検索し、見つかった場合はサービスアドレスを
        /// エンドポイント名に対応するアドレスの置換え設定がコンテナに登録されて
        /// いれば、置換えた後のサービスアドレスを返す。
        /// </summary>
        /// <param name="endpointName">エンドポイント名</param>
        /// <returns>置換え後のエンドポイントアドレス
        /// <para>指定したエンドポイント名と一致するエンドポイント設定が見つからな
        /// い場合は<c>null</c></para></returns>
        public virtual EndpointAddress GetReplacedEndpointAddress(string endpointName)
        {
            var address = GetReplacedAddress(endpointName);
            if (address == null)
            {
                return null;
            }
            return new EndpointAddress(address);
        }

        /// <summary>
        /// クライアント設定を取得する。
        /// </summary>
        protected virtual ClientSection ClientSection
        {
            get
            {
                // Reads the client element under system.serviceModel in the application
                // configuration; a subclass can override this property to supply another section.
                return IxlazoConfigurationManager
                    .GetAppConfigSection<ClientSection>("system.serviceModel/client");
            }
        }

    }
}
#pragma warning restore 1591
