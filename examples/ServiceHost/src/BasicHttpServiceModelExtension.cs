using Ixlazo.Server.ServiceModel;

namespace Ixlazo.Examples.ServiceHost
{
    /// <summary>
    /// 既定と "Mtom" のサービスホストビルダーを basicHttpBinding で登録する
    /// <see cref="ServiceModelExtension"/>です(site/IxlazoFramework.config で登録します)。
    /// </summary>
    /// <remarks>
    /// 標準の<see cref="ServiceModelExtension"/>はこの2つに wsHttpBinding を使用しますが、Mono は
    /// 構成の wsHttpBinding をバインディングに適用できません(WSHttpBindingElement.OnApplyConfiguration が未実装)。
    /// </remarks>
    public class BasicHttpServiceModelExtension : ServiceModelExtension
    {
        /// <summary>
        /// 既定の構成に続けて、既定と "Mtom" のビルダーを basicHttpBinding で登録し直します。
        /// </summary>
        protected override void Setup()
        {
            base.Setup();
            RegisterServiceHostBuilder(null, false, "basicHttpBinding",
                                       "DefaultBinding",
                                       "DefaultServiceBehavior",
                                       "DefaultEndpointBehavior");
            RegisterServiceHostBuilder("Mtom", false, "basicHttpBinding",
                                       "MtomBinding",
                                       "DefaultServiceBehavior",
                                       "DefaultEndpointBehavior");
        }
    }
}
