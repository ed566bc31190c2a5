/*
 * Runs the WcfChannel and WcfProxy executors against a real WCF service on the loopback address.
 * The constructor finds a free port, opens OrderService there, and registers a
 * MappingAddressReplacer named "TestHost" that maps the configured port 1 to that port. Dispose
 * closes the host before the base class resets the framework. OrderService throws an
 * IxlazoSoapFault for the id "none". The proxy side declares its own contract and fault classes
 * with matching data contract names, so the same fault arrives there as a different type. The
 * tests check results, fault details, channel closing and the names the executor offers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using Ixlazo.BizLogic;
using Ixlazo.ServiceModel;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.Services
{
    /// <summary>
    /// A WCF service hosted on 127.0.0.1 (basicHttpBinding). The client endpoints in the test assembly's
    /// configuration point to the placeholder http://127.0.0.1:1/, which MappingAddressReplacer maps to the host.
    /// </summary>
    public class WcfBizLogicTests : ServicesTestBase
    {
        private readonly ServiceHost _host;

        private readonly int _port;

        public WcfBizLogicTests()
        {
            // Port 0 lets the system pick an unused port; the listener is stopped at once so the
            // host can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The relative address "" below puts the endpoint right at this base address.
            _host = new ServiceHost(typeof(OrderService), new Uri("http://127.0.0.1:" + _port + "/OrderService/"));
            _host.AddServiceEndpoint(typeof(IOrderService), new BasicHttpBinding(), "");
            // Mono's ServiceHost.Open leaves a transaction as Transaction.Current on the opening thread, which
            // breaks later ADO.NET calls there; the host is opened on a thread of its own.
            var opener = new Thread(() => _host.Open());
            opener.Start();
            // Join waits until Open has finished, so the host is listening before any test calls
            // it.
            opener.Join();

            // The replacer goes into the same application container the executors resolve from.
            Container.RegisterInstance<IAddressReplacer>("TestHost", new MappingAddressReplacer
            {
                FromUri = new Uri("http://127.0.0.1:1/"),
                ToUri = new Uri("http://127.0.0.1:" + _port + "/")
            });
        }

        public override void Dispose()
        {
            // Closed before base.Dispose so the host is down before the framework exits.
            _host.Close();
            base.Dispose();
        }

        [Fact]
        public void ChannelFactoryExecutorCallsServiceAtReplacedAddress()
        {
            // The configured address keeps port 1; only the replaced address carries the real
            // port.
            Assert.Equal(1, CommunicationManager.GetOriginalEndpointAddress(Container, "OrderService").Uri.Port);
            Assert.Equal(
                new Uri("http://127.0.0.1:" + _port + "/OrderService/"),
                CommunicationManager.GetReplacedEndpointAddress(Container, "OrderService").Uri);

            var info = new BizLogicInfo("WcfChannel", typeof(IOrderService), "OrderService", "Confirm");
            Assert.Equal("confirmed:A1", BizLogicManager.ExecuteBizLogic(Container, info, "A1"));

            // The channel uses IOrderService itself, so the fault detail arrives typed as
            // IxlazoSoapFault.
            var fault = Assert.Throws<FaultException<IxlazoSoapFault>>(() => BizLogicManager.ExecuteBizLogic(Container, info, "none"));
            IIxlazoSoapFault soapFault = IxlazoSoapFaultUtility.GetIxlazoSoapFault(fault);
            Assert.Equal(IxlazoSoapFaultErrorTypes.BizLogicFailure, soapFault.ErrorType);
            Assert.Equal("Stock", soapFault.BizLogicErrorType);
            // E100 is the single message OrderService builds for "none".
            Assert.Equal("E100", Assert.Single(soapFault.ErrorMessages).ErrorId);

            // Closing or aborting the channel closes its factory once and returns.
            var channel = (ICommunicationObject)BizLogicManager.GetBizLogic<IOrderService>(Container, "WcfChannel", "OrderService");
            Assert.Equal("confirmed:A3", ((IOrderService)channel).Confirm("A3"));
            channel.Close();
            Assert.Equal(CommunicationState.Closed, channel.State);
            channel = (ICommunicationObject)BizLogicManager.GetBizLogic<IOrderService>(Container, "WcfChannel", "OrderService");
            channel.Abort();
            // Abort also ends in the Closed state.
            Assert.Equal(CommunicationState.Closed, channel.State);
        }

        [Fact]
        public void ProxyExecutorCallsServiceAndFaultIsReadThroughWrapper()
        {
            IBizLogicInfoManager manager = BizLogicManager.GetExecutor(Container, "WcfProxy").InfoManager;
            // Proxy types are offered under "OrderServiceProxy", with Confirm as their one method.
            Assert.Equal(new[] { "OrderServiceProxy" }, manager.GetCandidateBizLogicNames(typeof(OrderServiceClient)));
            Assert.Equal(new[] { "Confirm" }, manager.GetCandidateBizLogicMethodNames(typeof(OrderServiceClient)));

            var info = new BizLogicInfo("WcfProxy", typeof(OrderServiceClient), "OrderServiceProxy", "Confirm");
            Assert.Equal("confirmed:A2", BizLogicManager.ExecuteBizLogic(Container, info, "A2"));

            // The proxy contract declares OrderServiceFault, so the same server fault arrives as
            // that type.
            var fault = Assert.Throws<FaultException<OrderServiceFault>>(() => BizLogicManager.ExecuteBizLogic(Container, info, "none"));
            // A detail of another type with the matching shape is read through
            // IxlazoSoapFaultWrapper.
            var soapFault = Assert.IsType<IxlazoSoapFaultWrapper>(IxlazoSoapFaultUtility.GetIxlazoSoapFault(fault));
            Assert.Equal(IxlazoSoapFaultErrorTypes.BizLogicFailure, soapFault.ErrorType);
            IIxlazoSoapFaultErrorMessage message = Assert.Single(soapFault.ErrorMessages);
            // JoinArguments and SplitArguments round-trip, so "x,y" stays one argument despite its
            // comma.
            Assert.Equal(new[] { "none", "x,y" }, IxlazoSoapFaultUtility.SplitArguments(message.Arguments));

            // A fault without the IxlazoSoapFault shape, or without detail, gives null.
            Assert.Null(IxlazoSoapFaultUtility.GetIxlazoSoapFault(new FaultException<string>("plain")));
            Assert.Null(IxlazoSoapFaultUtility.GetIxlazoSoapFault(new FaultException<OrderServiceFault>(null)));
        }
    }

    /// <summary>
    /// The proxy contract shares this namespace and uses the Name IOrderService, so both sides
    /// exchange the same messages.
    /// </summary>
    [ServiceContract(Namespace = "http://ixlazo.tests/")]
    public interface IOrderService
    {
        [OperationContract]
        [FaultContract(typeof(IxlazoSoapFault))]
        string Confirm(string orderId);
    }

    public class OrderService : IOrderService
    {
        public string Confirm(string orderId)
        {
            // "none" is the only id that fails; any other id returns "confirmed:" followed by the
            // id.
            if (orderId == "none")
            {
                var messages = new List<IxlazoSoapFaultErrorMessage>
                {
                    new IxlazoSoapFaultErrorMessage("E100", IxlazoSoapFaultUtility.JoinArguments(new[] { orderId, "x,y" }), "no such order")
                };
                // FaultReason gives the fault's text; the detail carries the error type, the
                // business logic error type and the messages.
                throw new FaultException<IxlazoSoapFault>(
                    new IxlazoSoapFault(IxlazoSoapFaultErrorTypes.BizLogicFailure, "Stock", messages),
                    new FaultReason("no such order"));
            }
            return "confirmed:" + orderId;
        }
    }

    /// <summary>
    /// The client side as a generated proxy would have it: its own copy of the contract and of the fault type.
    /// </summary>
    [ServiceContract(Namespace = "http://ixlazo.tests/", Name = "IOrderService")]
    public interface IOrderServiceProxyContract
    {
        [OperationContract]
        [FaultContract(typeof(OrderServiceFault))]
        string Confirm(string orderId);
    }

    public class OrderServiceClient : ClientBase<IOrderServiceProxyContract>, IOrderServiceProxyContract
    {
        public OrderServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public string Confirm(string orderId)
        {
            // Channel is the proxy's channel from ClientBase, and each call goes over it.
            return Channel.Confirm(orderId);
        }
    }

    /// <summary>
    /// The name, namespace and member order let the server's IxlazoSoapFault detail deserialize
    /// into this class, as the proxy test shows.
    /// </summary>
    [DataContract(Name = "IxlazoSoapFault", Namespace = "http://ixlazo/")]
    public class OrderServiceFault
    {
        [DataMember(Order = 0)]
        public string ErrorType { get; set; }

        [DataMember(Order = 1)]
        public string BizLogicErrorType { get; set; }

        [DataMember(Order = 2)]
        public OrderServiceFaultMessage[] ErrorMessages { get; set; }
    }

    /// <summary>
    /// Matches the server's error message elements; Arguments stays the joined string for
    /// SplitArguments to read.
    /// </summary>
    [DataContract(Name = "ErrorMessage", Namespace = "http://ixlazo/")]
    public class OrderServiceFaultMessage
    {
        [DataMember(Order = 0)]
        public string ErrorId { get; set; }

        [DataMember(Order = 1)]
        public string Arguments { get; set; }

        [DataMember(Order = 2)]
        public string Message { get; set; }
    }
}
