/*
 * Adds a client-side business-logic type filter for POCO types to the Unity container that the
 * base business-logic extension sets up.
 */
using Microsoft.Practices.Unity;
using Ixlazo.BizLogic;
using Ixlazo.Unity;
using Ixlazo.Unity.Extensions;

namespace Ixlazo.Windows.Forms.BizLogic
{
    /// <summary>
    /// クライアント側のビジネスロジック制御機能の拡張を提供するクラスです。
    /// </summary>
    public class ClientBizLogicExtension : BizLogicExtension
    {
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        protected override void Initialize()
        {
            // The base registrations come first. The filter is then added under the name
            // "ClientBizLogic", with a single shared instance per container.
            base.Initialize();

            // Poco用ビジネスロジックの型フィルタを登録
            Container.RegisterType<IBizLogicTypeFilter, ClientPocoBizLogicTypeFilter>(
                "ClientBizLogic",
                new ContainerControlledLifetimeManager());
        }
    }
}
