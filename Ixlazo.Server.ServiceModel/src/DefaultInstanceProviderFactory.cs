/*
 * Gives each described service an IxlazoInstanceProvider bound to that service's type, so
 * instances are resolved from the Unity application container of the service's assembly.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// <see cref="IInstanceProvider"/> のインスタンスを作成します。
    /// </summary>
    public class DefaultInstanceProviderFactory : IInstanceProviderFactory
    {
        /// <summary>
        /// 指定したサービスの情報からインスタンスを作成する機能を提供します。
        /// </summary>
        /// <param name="serviceDescription">サービスの情報。</param>
        /// <returns>新しいインスタンスアクセスプロバイダ。</returns>
        public IInstanceProvider CreateInstanceProvider(ServiceDescription serviceDescription)
        {
            // A new provider is made on each call. Only ServiceType is set, and it must be
            // non-null because GetInstance reads its Assembly.
            return new IxlazoInstanceProvider()
                       {
                           ServiceType = serviceDescription.ServiceType
                       };
        }
    }
}
