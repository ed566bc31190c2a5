/*
 * Resolves business logic through WCF client configuration. Every lookup first maps the requested
 * type to a service contract with the abstract GetServiceContractType, then asks the client
 * configuration manager for endpoint names or for support. That manager comes from the
 * communication manager of the injected Container. Both public GetBizLogic overloads check their
 * arguments and then call the abstract GetBizLogic(Type, string), so a subclass decides both the
 * contract mapping and how the instance is built. Container must be injected before any of these
 * calls.
 */
using System;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using Ixlazo.Collections;
using Ixlazo.ServiceModel;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// Windows Communication Foundation（WCF）の機能を使用してビジネスロジックを取得する機能を持つ、
    /// <see cref="IBizLogicInfoManager"/> の基底クラスです。
    /// </summary>
    public abstract class WcfBizLogicInfoManagerBase : BizLogicInfoManagerBase
    {
        /// <summary>
        /// Unity コンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 通信クライアント構成ファイル情報の管理クラスを取得します。
        /// </summary>
        protected virtual IWcfClientConfigurationManager ConfigurationManager
        {
            // Looked up on every access rather than cached, so it always reflects the
            // communication manager currently tied to Container.
            get
            {
                CommunicationManager manager = CommunicationManager.GetManager(this.Container);
                return manager.ClientConfigurationManager;
            }
        }

        /// <summary>
        /// ビジネスコンポーネントを取得します。
        /// </summary>
        /// <typeparam name="TBizLogic">ビジネスロジックの型。</typeparam>
        /// <param name="bizLogicName">ビジネスロジック名。</param>
        public override TBizLogic GetBizLogic<TBizLogic>(string bizLogicName)
        {
            // The cast on the next line throws InvalidCastException if the subclass returns an
            // object that cannot be assigned to TBizLogic.
            ArgumentChecker.CheckNotNull("bizLogicName", bizLogicName);
            return (TBizLogic)this.GetBizLogic(typeof(TBizLogic), bizLogicName);
        }

        /// <summary>
        /// 指定したビジネスロジックのサービスコントラクトでサポートされている構成名を取得します。
        /// </summary>
        /// <param name="type">ビジネスロジックインターフェイスの型。</param>
        /// <returns>サービスコントラクトでサポートされている構成名の配列。</returns>
        public override string[] GetCandidateBizLogicNames(Type type)
        {
            // Candidate names are the endpoint names configured for the contract type, not for the
            // business logic type itself.
            Type serviceContractType = this.GetServiceContractType(type);
            return ConfigurationManager.GetEndpointNames(serviceContractType).ToArray();
        }

        /// <summary>
        /// ビジネスコンポーネントを取得します。
        /// </summary>
        /// <param name="info">ビジネスコンポーネントの情報。</param>
        /// <returns>ビジネスコンポーネント。</returns>
        public override object GetBizLogic(BizLogicInfo info)
        {
            ArgumentChecker.CheckNotNull("info", info);
            ArgumentChecker.CheckNotNull("info.BizLogicType", info.BizLogicType);
            // Unlike the POCO resolver, a name is required here, because it selects the endpoint
            // configuration.
            ArgumentChecker.CheckNotNull("info.BizLogicName", info.BizLogicName);
            return this.GetBizLogic(info.BizLogicType, info.BizLogicName);
        }

        /// <summary>
        /// 指定したビジネスロジックの情報がビジネスロジック管理クラスでサポートされているかを判定します。
        /// </summary>
        /// <param name="type">ビジネスロジックの型。</param>
        /// <param name="bizLogicName">ビジネスロジックの設定名。</param>
        /// <returns>サポートされている場合は true、それ以外は false。</returns>
        public override bool IsSupportedBizLogic(Type type, string bizLogicName)
        {
            // Support means the contract type has an endpoint configured under bizLogicName.
            Type serviceContractType = this.GetServiceContractType(type);
            return ConfigurationManager.IsSupportedServiceContract(serviceContractType, bizLogicName);
        }

        /// <summary>
        /// Maps a business logic type to the service contract type whose endpoints are looked up.
        /// GetCandidateBizLogicNames and IsSupportedBizLogic both depend on its result.
        /// </summary>
        protected abstract Type GetServiceContractType(Type type);

        /// <summary>
        /// Builds the instance for the given type and endpoint configuration name. Both public
        /// GetBizLogic overloads reach this method only after their null checks.
        /// </summary>
        protected abstract object GetBizLogic(Type bizLogicType, string bizLogicName);
    }
}
