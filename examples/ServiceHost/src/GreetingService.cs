/*
 * Defines a one-operation WCF contract and its implementation, which returns a greeting or raises
 * the framework's business-logic exception for a missing name.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Ixlazo.BizLogic;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Examples.ServiceHost
{
    /// <summary>
    /// 例のサービスコントラクトです。クライアントは同じ名前、名前空間のコントラクトに
    /// [FaultContract(typeof(Ixlazo.ServiceModel.IxlazoSoapFault))] を付けて呼び出します。
    /// </summary>
    [ServiceContract(Namespace = "http://ixlazo/examples/")]
    public interface IGreetingService
    {
        /// <summary>
        /// 挨拶文を返します。名前が空の場合は業務エラーです。
        /// </summary>
        /// <param name="name">名前。</param>
        /// <returns>挨拶文。</returns>
        [OperationContract]
        string Greet(string name);
    }

    /// <summary>
    /// 例のサービスです。インスタンスはアプリケーションコンテナ(site/ServiceHost.config)から取得されます。
    /// </summary>
    public class GreetingService : IGreetingService
    {
        /// <summary>
        /// 挨拶文を返します。名前が空の場合は業務エラーです。
        /// </summary>
        /// <param name="name">名前。</param>
        /// <returns>挨拶文。</returns>
        public string Greet(string name)
        {
            // Null and the empty string both fail; a name of only spaces is not empty and still
            // gets a greeting.
            if (string.IsNullOrEmpty(name))
            {
                // The error carries a single ErrorInfo with code E001 and no parameters.
                throw new BizLogicException("BizLogicFailure", "Input",
                    new List<ErrorInfo> { new ErrorInfo("E001", new List<string>(), "名前を入力してください。", null) });
            }
            // For example, "World" yields "Hello, World!".
            return "Hello, " + name + "!";
        }
    }
}
