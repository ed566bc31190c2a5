using System.ServiceModel;
using Ixlazo.ServiceModel;

namespace WindowsClient
{
    /// <summary>
    /// examples/ServiceHost の挨拶サービスのコントラクトのクライアント側の写しです。
    /// "WcfChannel" 実行器が App.config のエンドポイント "GreetingService" で呼び出します。
    /// </summary>
    [ServiceContract(Name = "IGreetingService", Namespace = "http://ixlazo/examples/")]
    public interface IGreetingService
    {
        /// <summary>
        /// 挨拶文を返します。名前が空の場合は業務エラー (<see cref="IxlazoSoapFault"/>) です。
        /// </summary>
        /// <param name="name">名前。</param>
        /// <returns>挨拶文。</returns>
        [OperationContract]
        [FaultContract(typeof(IxlazoSoapFault))]
        string Greet(string name);
    }
}
