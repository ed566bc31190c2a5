/*
 * Runs business logic through BizLogicManager with the "ClientBizLogic" executor against
 * OrderLogic, a plain class whose methods take the input as their single request argument. The
 * tests cover a computed result and the names the executor offers for a type. They also check that
 * a BizLogicException reaches the caller with its kind and errors, and that bad input and an
 * unknown executor are refused with InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using Ixlazo.BizLogic;
using Ixlazo.ExceptionHandling;
using Ixlazo.SelectableValues;
using Xunit;

namespace Ixlazo.Tests.Services
{
    public class BizLogicTests : ServicesTestBase
    {
        [Fact]
        public void ExecutesPocoMethodWithTheInputAsRequest()
        {
            // The arguments are executor name, logic type, registered logic name and method name.
            var info = new BizLogicInfo("ClientBizLogic", typeof(OrderLogic), "Orders", "Total");

            // Total multiplies 3 by 2.5 and gives 7.5m, returned boxed as a decimal.
            object result = BizLogicManager.ExecuteBizLogic(Container, info, new OrderRequest { Quantity = 3, UnitPrice = 2.5m });

            Assert.Equal(7.5m, result);
        }

        [Fact]
        public void ListsBusinessLogicsOfferedByType()
        {
            IBizLogicInfoManager manager = BizLogicManager.GetExecutor(Container, "ClientBizLogic").InfoManager;

            Assert.Equal(new[] { "Orders" }, manager.GetCandidateBizLogicNames(typeof(OrderLogic)));
            // The methods are declared as Total, Reject, Shops, so the expected list shows the
            // names come back sorted.
            Assert.Equal(new[] { "Reject", "Shops", "Total" }, manager.GetCandidateBizLogicMethodNames(typeof(OrderLogic)));
            Assert.True(manager.IsSupportedBizLogicType(typeof(OrderLogic)));
            // PocoBizLogicTypeFilter leaves out service contracts, WCF proxies and enums.
            Assert.False(manager.IsSupportedBizLogicType(typeof(IOrderService)));
            Assert.False(manager.IsSupportedBizLogicType(typeof(OrderServiceClient)));
            Assert.False(manager.IsSupportedBizLogicType(typeof(Priority)));
        }

        [Fact]
        public void BizLogicExceptionReachesCallerWithErrors()
        {
            var info = new BizLogicInfo("ClientBizLogic", typeof(OrderLogic), "Orders", "Reject");

            // Reject throws for any request; Quantity 9 is only carried into the error arguments.
            var ex = Assert.Throws<BizLogicException>(
                () => BizLogicManager.ExecuteBizLogic(Container, info, new OrderRequest { Quantity = 9 }));

            Assert.Equal(BizLogicExceptionErrorType.BizLogicFailure, ex.ErrorType);
            Assert.Equal("E001", Assert.Single(ex.Errors).ErrorId);
            // The argument is Quantity as text, so 9 becomes "9".
            Assert.Equal(new[] { "9" }, ex.Errors[0].Arguments);
        }

        [Fact]
        public void InputForMethodWithoutParametersAndUnknownExecutorAreRejected()
        {
            var shops = new BizLogicInfo("ClientBizLogic", typeof(OrderLogic), "Orders", "Shops");
            // Shops takes no parameters, so passing a request object is refused.
            Assert.Throws<InvalidOperationException>(() => BizLogicManager.ExecuteBizLogic(Container, shops, new OrderRequest()));

            // The same info now names an executor that is not registered, so even null input
            // fails.
            shops.ExecutorName = "NoSuchExecutor";
            Assert.Throws<InvalidOperationException>(() => BizLogicManager.ExecuteBizLogic(Container, shops, null));
        }
    }

    public class OrderRequest
    {
        public int Quantity { get; set; }

        public decimal UnitPrice { get; set; }
    }

    /// <summary>
    /// A POCO business logic, registered by the name "Orders" in Ixlazo.Tests.Services.config.
    /// </summary>
    public class OrderLogic
    {
        public decimal Total(OrderRequest request)
        {
            return request.Quantity * request.UnitPrice;
        }

        public void Reject(OrderRequest request)
        {
            // One error whose argument list holds the quantity as text, with a fixed message.
            var errors = new List<ErrorInfo> { new ErrorInfo("E001", new[] { request.Quantity.ToString() }, "out of stock", null) };
            throw new BizLogicException(BizLogicExceptionErrorType.BizLogicFailure, "Stock", errors);
        }

        public IList<SelectableValue> Shops()
        {
            return new List<SelectableValue> { new SelectableValue("Tokyo", 1), new SelectableValue("Osaka", 2) };
        }
    }
}
