/*
 * Checks that SetInterceptorAttribute picks the interceptor for a type resolved from the
 * application container. Greeter is reached through a transparent proxy on IGreeter.
 * VirtualGreeter is unregistered and is built as a virtual-method subclass.
 * ExclaimHandlerAttribute attaches ExclaimHandler to Greet, and that handler appends "!" to the
 * result, so "Hello, Core!" proves the call went through the handler pipeline.
 */
using System;
using Ixlazo.Unity;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Xunit;

namespace Ixlazo.Tests.Core
{
    /// <summary>
    /// Interceptors chosen by SetInterceptorAttribute in an application container that has Interception and
    /// SetInterceptorExtension (IxlazoApplication.config); IGreeter is registered in Ixlazo.Tests.config.
    /// </summary>
    public class InterceptionTests : IDisposable
    {
        public void Dispose()
        {
            IxlazoFramework.Exit();
        }

        [Fact]
        public void CallHandlersOfTheAttributedTypeRun()
        {
            IUnityContainer container = UnityManager.GetApplicationContainer(typeof(InterceptionTests).Assembly.GetName());
            IGreeter greeter = UnityContainerUtility.Resolve<IGreeter>(container);

            Assert.Equal("Hello, Core!", greeter.Greet("Core"));
        }

        [Fact]
        public void UnregisteredTypeIsInterceptedWhenBuilt()
        {
            IUnityContainer container = UnityManager.GetApplicationContainer(typeof(InterceptionTests).Assembly.GetName());
            VirtualGreeter greeter = UnityContainerUtility.Resolve<VirtualGreeter>(container);

            Assert.Equal("Hello, Core!", greeter.Greet("Core"));
            // The virtual method interceptor builds a derived type at run time, so GetType is not
            // VirtualGreeter itself; GetOriginalType must map it back.
            Assert.Equal(typeof(VirtualGreeter), UnityInterceptionUtility.GetOriginalType(greeter.GetType()));
        }
    }

    public interface IGreeter
    {
        string Greet(string name);
    }

    /// <summary>
    /// TypeToIntercept names IGreeter because the transparent proxy intercepts through that
    /// interface rather than through the class itself.
    /// </summary>
    [SetInterceptor(typeof(TransparentProxyInterceptor), TypeToIntercept = typeof(IGreeter))]
    public class Greeter : IGreeter
    {
        [ExclaimHandler]
        public string Greet(string name)
        {
            return "Hello, " + name;
        }
    }

    [SetInterceptor(typeof(VirtualMethodInterceptor))]
    public class VirtualGreeter
    {
        /// <summary>
        /// Greet must be virtual, because the virtual method interceptor can only hook overridable
        /// members.
        /// </summary>
        [ExclaimHandler]
        public virtual string Greet(string name)
        {
            return "Hello, " + name;
        }
    }

    public class ExclaimHandlerAttribute : HandlerAttribute
    {
        public override ICallHandler CreateHandler(IUnityContainer container)
        {
            return new ExclaimHandler();
        }
    }

    public class ExclaimHandler : ICallHandler
    {
        public int Order { get; set; }

        /// <summary>
        /// Runs the rest of the pipeline first, then replaces the result with its value plus "!",
        /// so "Hello, Core" becomes "Hello, Core!".
        /// </summary>
        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            IMethodReturn result = getNext()(input, getNext);
            return input.CreateMethodReturn(result.ReturnValue + "!");
        }
    }
}
