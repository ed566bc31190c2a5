using System;
using System.ServiceModel;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// <see cref="ServiceHost"/> を組み立てる機能を定義します。
    /// </summary>
    public interface IServiceHostBuilder
    {
        /// <summary>
        /// 指定された型の<see cref="ServiceHost"/>を指定した基本アドレスに基いて作成します。
        /// </summary>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>作成したサービスホストのインスタンス。</returns>
        ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses);
    }
}
