using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// WCFのサービス側設定(system.serviceModel の bindings, behaviors)から、
    /// バインディングとビヘイビアを作成する機能を定義します。
    /// </summary>
    public interface IWcfServiceConfigurationManager
    {
        /// <summary>
        /// 指定したバインディングセクションのバインディング構成からバインディングを作成します。
        /// </summary>
        /// <param name="bindingSectionName">バインディングセクションの名称(例: basicHttpBinding)。</param>
        /// <param name="bindingConfigurationName">バインディング構成の名称。</param>
        /// <returns>構成を適用したバインディング。</returns>
        Binding CreateBinding(string bindingSectionName, string bindingConfigurationName);

        /// <summary>
        /// 指定したサービスビヘイビア構成のビヘイビアを作成します。
        /// </summary>
        /// <param name="serviceBehaviorConfigurationName">サービスビヘイビア構成の名称。</param>
        /// <returns>構成に記述されたサービスビヘイビアの一覧。</returns>
        IEnumerable<IServiceBehavior> CreateServiceBehaviors(string serviceBehaviorConfigurationName);

        /// <summary>
        /// 指定したエンドポイントビヘイビア構成のビヘイビアを作成します。
        /// </summary>
        /// <param name="endpointBehaviorConfigurationName">エンドポイントビヘイビア構成の名称。</param>
        /// <returns>構成に記述されたエンドポイントビヘイビアの一覧。</returns>
        IEnumerable<IEndpointBehavior> CreateEndpointBehaviors(string endpointBehaviorConfigurationName);
    }
}
