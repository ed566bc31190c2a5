using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Ixlazo.ServiceModel;
using System.Text;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// サービスへのエラーハンドラの設定機能を提供します
    /// </summary>
    public class SetErrorHandlerBehavior : IServiceBehavior
    {
        /// <summary>
        /// エラーハンドラのインスタンスを取得または、設定します
        /// </summary>
        public IErrorHandler ErrorHandler { get; set; }

        /// <summary>
        /// 外部リソースのサポートメソッド。このメソッドでは、サポートなし
        /// </summary>
        /// <param name="serviceDescription">サービスの説明部</param>
        /// <param name="serviceHostBase">サービスホストのインスタンス</param>
        /// <param name="endpoints">サービスのエンドポイントの一覧</param>
        /// <param name="bindingParameters">バインディングパラメータの一覧</param>
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// サービスへのエラーハンドラの設定を行います
        /// </summary>
        /// <param name="serviceDescription">サービスの型情報</param>
        /// <param name="serviceHostBase">サービスホストのインスタンス</param>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // Apply ChannelDispatcher level Error Handler
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                // The Contains check stops the same handler from being added twice when
                // ApplyDispatchBehavior runs again for the same dispatchers.
                if (!(channelDispatcher.ErrorHandlers.Contains(ErrorHandler)))
                {
                    channelDispatcher.ErrorHandlers.Add(ErrorHandler);
                }
            }

            // Apply Fault
            foreach (ServiceEndpoint serviceEndpoint in serviceDescription.Endpoints)
            {
                // Every operation of every endpoint declares IxlazoSoapFault, so the typed
                // fault thrown by the response handler is a declared fault in the contract and
                // metadata.
                foreach (OperationDescription operationDescription in serviceEndpoint.Contract.Operations)
                {
                    this.ConfigureOperationDescription(serviceDescription, serviceEndpoint, operationDescription);
                }
            }
        }

        /// <summary>
        /// 外部リソースのサポートメソッド。このメソッドでは、サポートなし
        /// </summary>
        /// <param name="serviceDescription">サービスの説明部</param>
        /// <param name="serviceHostBase">サービスホストのインスタンス</param>
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        /// <summary>
        /// 操作の説明部に<see cref="IxlazoSoapFault"/>のフォルト情報を追加します。
        /// </summary>
        /// <param name="serviceDescription">
        /// サービスの説明部
        /// </param>
        /// <param name="serviceEndpoint">
        /// サービスのエンドポイント
        /// </param>
        /// <param name="operationDescription">
        /// 操作の説明部
        /// </param>
        protected virtual void ConfigureOperationDescription(ServiceDescription serviceDescription, ServiceEndpoint serviceEndpoint, OperationDescription operationDescription)
        {
            // FaultDescriptionの生成
            string faultTypeName = typeof(IxlazoSoapFault).Name;
            StringBuilder faultAction = new StringBuilder();
            faultAction.Append(serviceEndpoint.Contract.Namespace);
            faultAction.Append(serviceEndpoint.Contract.Name);
            faultAction.Append("/");
            faultAction.Append(operationDescription.Name);
            faultAction.Append(faultTypeName);
            FaultDescription fault = new FaultDescription(faultAction.ToString());

            fault.Name = faultTypeName;
            // The detail namespace is fixed for every contract, independent of the contract
            // namespace used in the action.
            fault.Namespace = "http://ixlazo/";
            fault.DetailType = typeof(IxlazoSoapFault);
            if (operationDescription.Faults.Find(fault.Action) == null)
            {
                operationDescription.Faults.Add(fault);
            }
        }
    }
}
