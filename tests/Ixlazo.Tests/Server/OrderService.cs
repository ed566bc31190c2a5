/*
 * Defines an order service with a server contract and a client contract that matches it on the
 * wire, plus a repository injected into the service. GetOrder picks its outcome from the id: 0 and
 * 1 throw business-logic errors with and without an error list, a negative id throws an
 * InvalidOperationException, and any other id goes to the repository. NoContractService has no
 * contract at all and is used where building a host has to fail.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixlazo.BizLogic;
using Ixlazo.ExceptionHandling;
using Ixlazo.ServiceModel;

namespace Ixlazo.Tests.Server
{
    /// <summary>Server-side contract: the IxlazoSoapFault is added by the framework, not declared.</summary>
    [ServiceContract(Name = "OrderService", Namespace = "http://ixlazo/tests/")]
    public interface IOrderService
    {
        /// <summary>
        /// Both contracts share the same service name and namespace, so the client's messages match
        /// this operation.
        /// </summary>
        [OperationContract]
        string GetOrder(int id);
    }

    /// <summary>Client-side copy of the contract, declaring the fault it receives.</summary>
    [ServiceContract(Name = "OrderService", Namespace = "http://ixlazo/tests/")]
    public interface IOrderServiceClient
    {
        /// <summary>
        /// Declaring the fault lets the client receive it typed as FaultException of
        /// IxlazoSoapFault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxlazoSoapFault))]
        string GetOrder(int id);
    }

    public interface IOrderRepository
    {
        string Find(int id);
    }

    public class OrderRepository : IOrderRepository
    {
        public string Find(int id)
        {
            // For example, id 5 gives "5:apples".
            return id + ":apples";
        }
    }

    /// <summary>Resolved from the application container of Ixlazo.Tests (site/Ixlazo.Tests.config maps the repository).</summary>
    public class OrderService : IOrderService
    {
        /// <summary>
        /// Supplied by the container through the constructor.
        /// </summary>
        private readonly IOrderRepository _repository;

        public OrderService(IOrderRepository repository)
        {
            _repository = repository;
        }

        public string GetOrder(int id)
        {
            if (id == 0)
            {
                // The ErrorInfo carries id E001, the arguments a and b, and a message, which the
                // client later sees as fault detail.
                throw new BizLogicException("BizLogicFailure", "Stock",
                    new List<ErrorInfo> { new ErrorInfo("E001", new List<string> { "a", "b" }, "Stock exhausted", null) });
            }
            if (id == 1)
            {
                throw new BizLogicException("no errors listed");
            }
            // Ids 0 and 1 are handled above, so only negative ids reach this branch.
            if (id < 0)
            {
                throw new InvalidOperationException("secret detail");
            }
            return _repository.Find(id);
        }
    }

    /// <summary>
    /// It has no ServiceContract, so building a host for it is expected to fail.
    /// </summary>
    public class NoContractService
    {
    }
}
