using System;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using Ixlazo.Server.ServiceModel.Properties;
using Ixlazo.Unity;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// フレームワークコンテナに<see cref="ServiceModelExtension"/>が登録した
    /// <see cref="IServiceHostManager"/>、<see cref="IServiceHostTypeNameManager"/>を使用して、
    /// サービスホストを作成する機能を提供します。
    /// </summary>
    public static class ServiceModelManager
    {
        /// <summary>
        /// 既定の<see cref="IServiceHostManager"/>を使用して<see cref="ServiceHost"/>を作成します。
        /// </summary>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>作成したサービスホストのインスタンス。</returns>
        public static ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return GetServiceHostManager(null).CreateServiceHost(serviceType, baseAddresses);
        }

        /// <summary>
        /// 登録済みの<see cref="IServiceHostTypeNameManager"/>を使用して、
        /// コンストラクタ文字列からホストを実行するサービスの型名を取得します。
        /// </summary>
        /// <param name="constructorString">
        /// 構文解析され、ホストを実行するサービスの型名に変換されるパス情報。
        /// </param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>サービスの型名。</returns>
        public static string GetServiceHostTypeName(string constructorString, Uri[] baseAddresses)
        {
            IServiceHostTypeNameManager typeNameManager = Resolve<IServiceHostTypeNameManager>(null);
            return typeNameManager.GetServiceHostTypeName(constructorString, baseAddresses);
        }

        /// <summary>
        /// 指定した登録名の<see cref="IServiceHostManager"/>を取得します。
        /// </summary>
        /// <param name="name">登録名。<c>null</c>の場合は既定のマネージャ。</param>
        /// <returns><see cref="IServiceHostManager"/>のインスタンス。</returns>
        /// <exception cref="InvalidOperationException">
        /// フレームワークコンテナに<see cref="ServiceModelExtension"/>が設定されていない場合。
        /// </exception>
        public static IServiceHostManager GetServiceHostManager(string name)
        {
            return Resolve<IServiceHostManager>(name);
        }

        /// <summary>
        /// フレームワークコンテナから、指定した型、登録名のコンポーネントを取得します。
        /// </summary>
        private static T Resolve<T>(string name)
        {
            // ServiceModelExtension is set up in the framework container (IxlazoFramework.config),
            // which DefaultServiceHostFactory's static constructor has just started.
            IUnityContainer container = UnityManager.GetFrameworkContainer();
            try
            {
                return container.Resolve<T>(name);
            }
            catch (ResolutionFailedException ex)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorServiceModelExtensionSetupFailed.GetMessage(
                        typeof(T),
                        name,
                        UnityContainerUtility.GetContainerType(container),
                        UnityContainerUtility.GetContainerName(container)),
                    ex);
            }
        }
    }
}
