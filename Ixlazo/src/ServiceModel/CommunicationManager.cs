using System;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using Ixlazo.Properties;
using Ixlazo.Unity;

namespace Ixlazo.ServiceModel
{
    /// <summary>
    ///  WCF 通信中介的執行。
    /// </summary>
    public class CommunicationManager
    {
        /// <summary>
        ///  取得 unity 容器中的 CommunicationManager。
        /// </summary>
        /// <param name="container">取得中 CommunicationManager 的 Unity 容器。</param>
        /// <returns>
        ///  從 Unity 容器中取得 CommunicationManager。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="container"/> 為 <see langword="null"/>。 
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        ///  <paramref name="container"/> 不是應用程式容器。
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        ///  CommunicationManager 在不注入 <paramref name="container"/>。
        /// </exception>
        public static CommunicationManager GetManager(IUnityContainer container)
        {
            ArgumentChecker.CheckNotNull("container", container);

            // 取得時對ServiceModel擴展機能無效的容器就引發例外。
            UnityContainerType ctype = UnityContainerUtility.GetContainerType(container);
            // Only the application container is accepted. Any other container type is rejected,
            // and the type found goes into the message.
            if (ctype != UnityContainerType.Application)
            {
                throw new ArgumentException(
                    MessageResources.ErrorUnityInvalidApplicationContainer.GetMessage(ctype),
                    "container");
            }

            // If CommunicationManager is not registered, Unity's ResolutionFailedException is
            // turned into InvalidOperationException, with the original kept as the inner
            // exception.
            try
            {
                // 取得 CommunicationManager。
                return container.Resolve<CommunicationManager>();
            }
            catch (ResolutionFailedException ex)
            {
                // ServiceModel擴展功能沒有設置時，就引發例外。
                throw new InvalidOperationException(
                    MessageResources.ErrorServiceModelExtensionSetupFailed.GetMessage(
                            // ReSharper disable once ComplexObjectCreation
                            typeof(CommunicationManager),
                            null,
                            UnityContainerUtility.GetContainerType(container),
                            UnityContainerUtility.GetContainerName(container)),
                    ex);
            }
        }

        /// <summary>
        ///  客戶端設定取得或設定管理的元件。
        /// </summary>
        /// <value>
        ///  客戶端設定管理的元件。
        /// </value>
        [Dependency]
        public IWcfClientConfigurationManager ClientConfigurationManager { get; set; }

        /// <summary>
        ///  取得或設定地址替換元件的執行。
        /// </summary>
        /// <value>
        ///  位址替換管理的元件。
        /// </value>
        [Dependency]
        public IAddressReplaceManager AddressReplaceManager { get; set; }


        /// <summary>
        ///  指定一個端點的位址 名稱，檢查信道配置檔案中設定的代替前的原來的位址。
        /// </summary>
        /// <param name="container">用於取得位址的容器。</param>
        /// <param name="endpointName">位址要得到的端點的名稱，取代前的原來的端點名稱。</param>
        /// <returns>
        /// <para>更換頻道的設定文件中設置的位址之前的原始位址。</para>
        /// </returns>
        /// <remarks>
        ///  某些原因，位址代替可能無法正確地時，請您使用這種方法。 您用於取代任意位址返回通道設定檔中設置的值來檢查位址。
        /// </remarks>
        public static EndpointAddress GetOriginalEndpointAddress(IUnityContainer container, string endpointName)
        {
            // Container validation, and the exceptions it raises, come from GetManager.
            CommunicationManager manager = GetManager(container);

            // Returns the address as written in the channel configuration, before any replacement.
            return manager.ClientConfigurationManager.GetOriginalEndpointAddress(endpointName);
        }

        /// <summary>
        ///  指定一個端點的位址 名稱，檢查這次通訊要使用的位址。
        /// </summary>
        /// <param name="container">用於取得位址的容器。</param>
        /// <param name="endpointName">位址要得到的終結點的名稱。</param>
        /// <returns>
        ///  此次通訊要使用的位址。
        /// </returns>
        public static EndpointAddress GetReplacedEndpointAddress(IUnityContainer container, string endpointName)
        {
            CommunicationManager manager = GetManager(container);

            // Returns the address after replacement, which is the one used for the call.
            return manager.ClientConfigurationManager.GetReplacedEndpointAddress(endpointName);
        }
    }
}
