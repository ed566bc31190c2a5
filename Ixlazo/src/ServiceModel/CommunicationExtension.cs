/*
 * A Unity container extension that logs itself when added. It registers
 * WcfClientConfigurationManager and AddressReplaceManager against their interfaces with
 * ContainerControlledLifetimeManager, so each resolve within that container returns one shared
 * instance.
 */
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.ServiceModel
{
    public class CommunicationExtension : UnityContainerExtension
    {
        private static readonly ILogger _log = LogManager.GetLogger();

        protected override void Initialize()
        {
            UnityContainerExtensionUtility.LogMessage(_log, GetType(), Container);

            Container.RegisterType<IWcfClientConfigurationManager, WcfClientConfigurationManager>(
                new ContainerControlledLifetimeManager());

            Container.RegisterType<IAddressReplaceManager, AddressReplaceManager>(
                new ContainerControlledLifetimeManager());
        }
    }
}
