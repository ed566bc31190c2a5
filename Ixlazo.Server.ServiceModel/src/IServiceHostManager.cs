using System;
using System.ServiceModel;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// <see cref="IServiceHostBuilder"/> が組み立てたサービスホストに、
    /// エラーハンドラ、インスタンスプロバイダ等を設定する機能を定義します。
    /// </summary>
    public interface IServiceHostManager
    {
        /// <summary>
        /// 指定されたサービスの型、基本アドレスを使用してセットアップ済みの<see cref="ServiceHost"/>を作成します。
        /// </summary>
        /// <param name="serviceType">サービスの型情報。</param>
        /// <param name="baseAddresses">使用するアドレス。</param>
        /// <returns>セットアップしたサービスホストのインスタンス。</returns>
        ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses);
    }
}
