using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// <see cref="IInstanceProvider"/> のインスタンスを作成する機能を定義します。
    /// </summary>
    public interface IInstanceProviderFactory
    {
        /// <summary>
        /// 指定したサービスの情報からインスタンスプロバイダを作成します。
        /// </summary>
        /// <param name="serviceDescription">サービスの情報。</param>
        /// <returns>新しいインスタンスプロバイダ。</returns>
        IInstanceProvider CreateInstanceProvider(ServiceDescription serviceDescription);
    }
}
