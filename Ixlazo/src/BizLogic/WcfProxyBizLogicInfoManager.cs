using System;
using System.Reflection;
using System.ServiceModel;
using Ixlazo.ServiceModel;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// 生成された WCF プロキシ（<see cref="ClientBase{TChannel}"/> の派生クラス）を使用してビジネスロジックを取得する機能を持つ、
    /// <see cref="IBizLogicInfoManager"/> の実装クラスです。
    /// </summary>
    public class WcfProxyBizLogicInfoManager : WcfBizLogicInfoManagerBase
    {
        /// <summary>
        /// 指定した型がビジネスコンポーネントの型としてヒットするかどうかを判断します。
        /// </summary>
        /// <param name="type">型。</param>
        /// <returns>WCF プロキシの型として判断される場合は true、 そうでない場合は false。</returns>
        public override bool IsSupportedBizLogicType(Type type)
        {
            return base.IsSupportedBizLogicType(type)
                && WcfUtility.IsWcfProxyType(type);
        }

        /// <summary>
        /// 指定した WCF プロキシの型からサービスコントラクトインターフェイスの型を取得します。
        /// </summary>
        /// <param name="type">WCF プロキシの型。</param>
        /// <returns>サービスコントラクトインターフェイスの型。WCF プロキシでない場合は null。</returns>
        protected override Type GetServiceContractType(Type type)
        {
            return WcfUtility.GetProxyContractType(type);
        }

        /// <summary>
        /// エンドポイント名と置換え後のアドレスで WCF プロキシを生成します。
        /// </summary>
        /// <param name="bizLogicType">WCF プロキシの型。</param>
        /// <param name="bizLogicName">エンドポイント名。</param>
        /// <returns>WCF プロキシ。</returns>
        protected override object GetBizLogic(Type bizLogicType, string bizLogicName)
        {
            EndpointAddress replacedEndpointAddress = this.ConfigurationManager.GetReplacedEndpointAddress(bizLogicName);
            // 生成されたプロキシのコンストラクタ (string endpointConfigurationName, EndpointAddress remoteAddress) を使用する。
            try
            {
                return Activator.CreateInstance(bizLogicType, bizLogicName, replacedEndpointAddress);
            }
            catch (TargetInvocationException ex)
            {
                Ixlazo.ExceptionHandling.ExceptionUtility.SaveStackTrace(ex.InnerException);
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// <see cref="ClientBase{TChannel}"/> で定義されたメソッド（Open、Close など）もビジネスロジックのメソッドから除きます。
        /// </summary>
        /// <param name="method">判定したいビジネスロジック メソッド。</param>
        /// <returns>ビジネスロジックのメソッドとして扱わない場合は<c>true</c>。</returns>
        protected override bool IsSpecialMethod(MethodInfo method)
        {
            Type declaringType = method.DeclaringType;
            return base.IsSpecialMethod(method)
                || (declaringType.IsGenericType && declaringType.GetGenericTypeDefinition() == typeof(ClientBase<>));
        }
    }
}
