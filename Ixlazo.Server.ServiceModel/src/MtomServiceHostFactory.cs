using System;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// ※ ※ 本クラスは自動生成で使用する<see cref="ServiceModelRegistry"/>が生成されない旧パターンで使用します。 ※ ※ <br/>
    /// IXLAZO Server Framework for .NET(Mtom).NET）向けのServiceModelサービスを初期化します。<br/>
    /// IXLAZO本体には<see cref="IServiceHostManager"/>を継承した<br/>
    /// Mtom用の拡張機能（Mtom通信のバインド設定を擁立する）が登録されており、<br/>
    /// この<see cref="MtomServiceHostFactory"/> 登録済みの<see cref="IServiceHostManager"/>を使用します。
    /// </summary>
    public class MtomServiceHostFactory : DefaultServiceHostFactory
    {
        /// <summary>
        /// 指定されたサービスの型、基本アドレスを使用して<see cref="ServiceHost"/>を作成します。
        /// </summary>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>作成したサービスホストのインスタンス。</returns>
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            // This name must match the manager that ServiceModelExtension.Setup registers as
            // "Mtom". That manager is paired with the builder that uses the MtomBinding
            // configuration.
            IServiceHostManager serviceHostManager = ServiceModelManager.GetServiceHostManager("Mtom");
            return serviceHostManager.CreateServiceHost(serviceType, baseAddresses);
        }
    }
}
