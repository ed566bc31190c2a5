using System;
using Microsoft.Practices.Unity;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Ixlazo.Unity;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// ServiceModel拡張利用時のインスタンスプロバイダを提供します
    /// </summary>
    public class IxlazoInstanceProvider : IInstanceProvider
    {
        /// <summary>
        /// サービスの型情報を取得または設定します
        /// </summary>
        public Type ServiceType { get; set; }

        /// <summary>
        /// <see cref="InstanceContext"/> および、<see cref="Message"/> より、適切なインスタンスを出力する機能を提供します
        /// <b>サービスのインスタンスをUnityコンテナに登録済みの場合、そのインスタンスを返します</b>
        /// </summary>
        /// <param name="instanceContext">サービスのインスタンスコンテキスト</param>
        /// <param name="message">受信したメッセージ</param>
        /// <returns>サービスのインスタンス</returns>
        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            // The container is chosen per service assembly, so services from different assemblies
            // resolve from their own application containers. ServiceType must already be set;
            // DefaultInstanceProviderFactory sets it.
            IUnityContainer applicationContainer =
                UnityManager.GetApplicationContainer(ServiceType.Assembly.GetName());

            // Resolution runs on every call. Whether a new object or a registered instance comes
            // back depends on the container's lifetime registration.
            return UnityContainerUtility.Resolve(applicationContainer, ServiceType);
        }

        /// <summary>
        /// <see cref="InstanceContext"/> より、適切なインスタンスを出力する機能を提供します
        /// <b>サービスのインスタンスをUnityコンテナに登録済みの場合、そのインスタンスを返します</b>
        /// </summary>
        /// <param name="instanceContext">サービスのインスタンスコンテキスト</param>
        /// <returns>サービスのインスタンス</returns>
        public object GetInstance(InstanceContext instanceContext)
        {
            // The overload without a message shares the same resolution path.
            return GetInstance(instanceContext, null);
        }

        /// <summary>
        /// 使用しません
        /// </summary>
        /// <param name="instanceContext">サービスのインスタンスコンテキスト</param>
        /// <param name="instance">サービスのインスタンス</param>
        public void ReleaseInstance(InstanceContext instanceContext, object instance)
        {
        }
    }
}
