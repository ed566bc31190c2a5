using System;
using System.ServiceModel;
using Ixlazo.Collections;
using Ixlazo.ServiceModel;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// Windows Communication Foundation（WCF）の機能を使用してビジネスロジックを取得する機能を持つ、
    /// <see cref="IBizLogicInfoManager"/> の実装クラスです。
    /// </summary>
    public class WcfChannelFactoryBizLogicInfoManager : WcfBizLogicInfoManagerBase
    {
        /// <summary>
        /// 指定した型がビジネスコンポーネントの型としてヒットするかどうかを判断します。
        /// </summary>
        /// <param name="type">型。</param>
        /// <returns>ビジネスコンポーネントの型として判断される場合は true、 そうでない場合は false。</returns>
        public override bool IsSupportedBizLogicType(Type type)
        {
            // Both the base rules and the service-contract requirement must hold.
            return base.IsSupportedBizLogicType(type)
                && type.IsServiceContractType();
        }

        /// <summary>
        /// 指定したビジネスロジックインターフェイスからサービスコントラクトインターフェイスの型を取得します。
        /// </summary>
        /// <param name="type">ビジネスロジックインターフェイス。</param>
        /// <returns>サービスコントラクトインターフェイスの型。</returns>
        protected override Type GetServiceContractType(Type type)
        {
            // Returns null for types that are not service contracts.
            if (!type.IsServiceContractType())
                return null;
            return type;
        }

        /// <summary>
        /// ビジネスコンポーネントを取得します。
        /// </summary>
        /// <param name="bizLogicType">ビジネスロジックの型。</param>
        /// <param name="bizLogicName">ビジネスロジック名。</param>
        /// <returns>ビジネスコンポーネント。</returns>
        protected override object GetBizLogic(Type bizLogicType, string bizLogicName)
        {
            // The endpoint address from configuration may be replaced for this name before the
            // channel is created.
            EndpointAddress replacedEndpointAddress = this.ConfigurationManager.GetReplacedEndpointAddress(bizLogicName);
            var cf = (ChannelFactory)WcfUtility.CreateChannelFactory(bizLogicType, bizLogicName);
            // The channel is returned as ICommunicationObject so its Closed event can be attached
            // below.
            var channel = (ICommunicationObject)WcfUtility.CreateChannel(cf, replacedEndpointAddress);
            // Each call creates its own factory, and it is closed only when the channel is closed.
            // A channel that is never closed keeps its factory open. The handler detaches itself
            // first, because closing the factory closes the channel again.
            EventHandler onClosed = null;
            onClosed = (sender, e) =>
            {
                channel.Closed -= onClosed;
                cf.Close();
            };
            channel.Closed += onClosed;
            return channel;
        }
    }
}
