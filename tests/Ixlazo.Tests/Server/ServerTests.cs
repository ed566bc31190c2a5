/*
 * Hosts the Config/Server/site folder through SiteHost and tests the server framework through the
 * returned SiteProbe and real HTTP calls. Site picks a free loopback port, starts the probe on it,
 * and keeps one address per service file. ServerTests shares one Site as a class fixture across
 * its tests, except for the shutdown test, which builds its own. The probe also builds a host on
 * request for a given factory, service and address, returning a pipe-separated description of that
 * host or the type and message of the failure. It also answers configuration lookups and exposes
 * the site's log.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Ixlazo.Examples.ServiceHost;
using Ixlazo.ServiceModel;
using Xunit;

namespace Ixlazo.Tests.Server
{
    /// <summary>
    /// The site Config/Server/site hosted as the example host does IIS's part: its own ASP.NET application
    /// domain with web.config and the Ixlazo*.config files, one host per .svc on 127.0.0.1.
    /// </summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Assembly-qualified names passed to the probe, as the Factory and Service attributes of a
        /// service file would give them.
        /// </summary>
        public const string DefaultFactory = "Ixlazo.Server.ServiceModel.DefaultServiceHostFactory, Ixlazo.Server.ServiceModel";
        public const string OrderService = "Ixlazo.Tests.Server.OrderService, Ixlazo.Tests";

        public readonly SiteProbe Probe;
        public readonly string BaseUri;
        public readonly string[] Addresses;

        public Site()
        {
            Probe = SiteHost.Create<SiteProbe>(Folder);
            // Port 0 lets the system choose a free port, which is read back and released so that
            // the site can bind to it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseUri = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            // Start returns one address per hosted service file.
            Addresses = Probe.Start(BaseUri);
        }

        public string Call(int id)
        {
            // A new factory is made for each call, using a default BasicHttpBinding aimed at the
            // first address.
            ChannelFactory<IOrderServiceClient> factory = new ChannelFactory<IOrderServiceClient>(
                new BasicHttpBinding(), Addresses[0]);
            try
            {
                return factory.CreateChannel().GetOrder(id);
            }
            finally
            {
                // Abort tears the factory down without a closing exchange, and it also runs when
                // the call has thrown a fault.
                factory.Abort();
            }
        }

        public static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Server", "site"); }
        }

        public void Dispose()
        {
            // Stopping the probe ends the hosted site.
            Probe.Stop();
        }
    }

    /// <summary>
    /// xUnit creates one Site for this class, passes it to every test, and disposes it after the
    /// last one.
    /// </summary>
    public class ServerTests : IClassFixture<Site>
    {
        private readonly Site _site;

        public ServerTests(Site site)
        {
            _site = site;
        }

        [Fact]
        public void FactoryStartsFrameworkOnceAndBuildsHostFromConfiguration()
        {
            // Two .svc files, two hosts, one framework start.
            Assert.Equal(2, _site.Addresses.Length);
            Assert.True(_site.Probe.Initialized);
            // Startups counts framework starts, which stays 1 across both hosts.
            Assert.Equal(1, _site.Probe.Startups);

            // Endpoint per contract with the site's basicHttpBinding "DefaultBinding" (the default builder as
            // the example's extension registers it) and the DefaultServiceBehavior's throttling.
            string address = _site.BaseUri + "Orders.svc";
            // The description has three parts separated by bars: the contract name, then the
            // binding with its encoding element, contract and address, then the throttling limit.
            Assert.Equal("OrderService|BasicHttpBinding TextMessageEncodingBindingElement OrderService " + address + "|maxConcurrentCalls=7",
                _site.Probe.DescribeHost(Site.DefaultFactory, Site.OrderService, address));

            // The instance comes from the application container with its mapped dependency.
            Assert.Equal("5:apples", _site.Call(5));
        }

        [Fact]
        public void ExceptionsReachClientAsIxlazoSoapFaults()
        {
            // Id 0 throws a BizLogicException with an error list.
            FaultException<IxlazoSoapFault> bizLogic = Assert.Throws<FaultException<IxlazoSoapFault>>(() => _site.Call(0));
            // The reason is a localized message and is compared verbatim.
            Assert.Equal("業務エラーで失敗しました。(ServiceModel)", bizLogic.Reason.ToString());
            Assert.Equal("BizLogicFailure", bizLogic.Detail.ErrorType);
            Assert.Equal("Stock", bizLogic.Detail.BizLogicErrorType);
            IxlazoSoapFaultErrorMessage message = bizLogic.Detail.ErrorMessages.Single();
            // The arguments come back joined with a comma, so a and b read as "a,b".
            Assert.Equal("E001|a,b|Stock exhausted", message.ErrorId + "|" + message.Arguments + "|" + message.Message);
            // Built with a message only, it has an empty error list.
            FaultException<IxlazoSoapFault> messageOnly = Assert.Throws<FaultException<IxlazoSoapFault>>(() => _site.Call(1));
            Assert.Equal("業務エラーで失敗しました。(ServiceModel)", messageOnly.Reason.ToString());
            Assert.Empty(messageOnly.Detail.ErrorMessages);

            FaultException<IxlazoSoapFault> unexpected = Assert.Throws<FaultException<IxlazoSoapFault>>(() => _site.Call(-1));
            Assert.Equal("予期しないエラーが発生しました。(ServiceModel)", unexpected.Reason.ToString());
            // For an unexpected exception, the client gets a single SYSTEM_ERROR entry without the
            // original message.
            Assert.Equal("SYSTEM_ERROR", unexpected.Detail.ErrorMessages.Single().ErrorId);
            Assert.DoesNotContain("secret", unexpected.Detail.ErrorMessages.Single().Message);
            // The original message is still written to the site's log as an Error line.
            Assert.Contains(_site.Probe.Log, line => line.StartsWith("Error ") && line.Contains("secret detail"));
        }

        [Fact]
        public void WebConfigurationLoaderReadsTheSiteConfiguration()
        {
            Assert.Equal("Ixlazo.Server.Configuration.WebConfigurationLoader", _site.Probe.LoaderType);
            // Relative names resolve against the site folder, and an absolute path is returned
            // unchanged.
            Assert.Equal(Path.Combine(Site.Folder, "IxlazoBootstrap.config"), _site.Probe.GetConfigFilePath("IxlazoBootstrap.config"));
            Assert.Equal("/abs/a.config", _site.Probe.GetConfigFilePath("/abs/a.config"));
            // A found section is reported by its type name.
            Assert.Equal("BindingsSection", _site.Probe.GetAppConfigSection("system.serviceModel/bindings"));
            string missing = _site.Probe.GetAppConfigSection("system.serviceModel/missing");
            // A missing section is reported as the exception type and message, and the message
            // names the section path.
            Assert.StartsWith("ConfigurationErrorsException: ", missing);
            Assert.Contains("system.serviceModel/missing", missing);
        }

        [Fact]
        public void MtomFactoryUsesMtomBuilder()
        {
            // MtomServiceHostFactory -> "Mtom" manager -> builder with "MtomBinding". Created, not opened:
            // Mono's HTTP listener cannot read MTOM requests (README).
            string address = _site.BaseUri + "Mtom.svc";
            Assert.Equal("OrderService|BasicHttpBinding MtomMessageEncodingBindingElement OrderService " + address + "|maxConcurrentCalls=7",
                _site.Probe.DescribeHost("Ixlazo.Server.ServiceModel.MtomServiceHostFactory, Ixlazo.Server.ServiceModel", Site.OrderService, address));
        }

        [Fact]
        public void HostBuildingFailuresAreReported()
        {
            // The file name of this address is the type's full name followed by .svc, which is
            // what the empty Service attribute relies on.
            string address = _site.BaseUri + "Ixlazo.Tests.Server.OrderService.svc";
            // An empty Service attribute takes the type name from the .svc file name.
            Assert.StartsWith("OrderService|BasicHttpBinding", _site.Probe.DescribeHost(Site.DefaultFactory, "", address));
            // Building a host for a type without a service contract reports an
            // InvalidOperationException.
            Assert.StartsWith("InvalidOperationException: ",
                _site.Probe.DescribeHost(Site.DefaultFactory, "Ixlazo.Tests.Server.NoContractService, Ixlazo.Tests", address));
            // The "MtomStreamed" builder's basicHttpBinding "MtomStreamedBinding" is not in the site's Web.config.
            string streamed = _site.Probe.DescribeHost(typeof(MtomStreamedFactory).AssemblyQualifiedName, Site.OrderService, address);
            Assert.StartsWith("ConfigurationErrorsException: ", streamed);
            Assert.Contains("MtomStreamedBinding", streamed);
        }

        [Fact]
        public void ClosingTheLastHostEndsTheServerFramework()
        {
            // A separate Site is used so that stopping it does not end the shared fixture.
            using (Site site = new Site())
            {
                Assert.True(site.Probe.Initialized);
                site.Probe.Stop();
                // Stopping closes the hosts, after which the probe reports the framework as no
                // longer initialized.
                Assert.False(site.Probe.Initialized);
            }
        }
    }

    /// <summary>A factory for the registered "MtomStreamed" manager, which no shipped factory uses.</summary>
    public class MtomStreamedFactory : Ixlazo.Server.ServiceModel.DefaultServiceHostFactory
    {
        protected override System.ServiceModel.ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            // The host comes from the MtomStreamed manager instead of the base factory's default.
            return Ixlazo.Server.ServiceModel.ServiceModelManager.GetServiceHostManager("MtomStreamed")
                .CreateServiceHost(serviceType, baseAddresses);
        }
    }
}
