/*
 * Checks the timeout and cancel call handlers on SlowService, which the container resolves behind
 * a transparent proxy so the handler attributes take effect. Each test opens an InvocationScope
 * and sets up its context type before calling. The service returns the name of its current scope's
 * parent, which shows the target runs in a child scope of the test's scope. The timing asserts set
 * a 3000 ms sleep against a 2500 ms bound to show the call ended early.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Ixlazo.Threading;
using Ixlazo.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Xunit;

namespace Ixlazo.Tests.Services
{
    /// <summary>
    /// Calls through ISlowService, intercepted in the application container (SetInterceptorExtension).
    /// </summary>
    public class ThreadingTests : ServicesTestBase
    {
        private ISlowService Service
        {
            // Resolved anew on each access.
            get { return UnityContainerUtility.Resolve<ISlowService>(Container); }
        }

        [Fact]
        public void TimeoutHandlerReturnsInTimeAndRunsTargetInChildScope()
        {
            using (var scope = new InvocationScope())
            {
                scope.SetupContext<TimeoutInvocationContext>();

                // 10 ms is far under the 2000 ms limit, and the returned parent name equals the
                // test's scope name.
                Assert.Equal(scope.Name, Service.Wait(10));
            }
        }

        [Fact]
        public void TimeoutHandlerEndsTooLongCallWithTimeoutError()
        {
            using (var scope = new InvocationScope())
            {
                // The context's value wins over the attribute's EachInvocationTimeout.
                scope.SetupContext<TimeoutInvocationContext>().EachInvocationTimeout = 200;
                var watch = Stopwatch.StartNew();

                // With a 200 ms limit, the call fails long before the 3000 ms sleep would end.
                Assert.Throws<TimeoutException>(() => Service.Wait(3000));
                Assert.True(watch.ElapsedMilliseconds < 2500);
            }
        }

        [Fact]
        public void CancelEndsWaitingCallWithCancelError()
        {
            using (var scope = new InvocationScope())
            {
                var context = scope.SetupContext<CancelableInvocationContext>();
                // Cancels from a pool thread after 200 ms, while the call is still sleeping.
                ThreadPool.QueueUserWorkItem(state => { Thread.Sleep(200); context.Cancel(); });
                var watch = Stopwatch.StartNew();

                Assert.Throws<InvocationCancelException>(() => Service.WaitCancelable(3000));
                Assert.True(watch.ElapsedMilliseconds < 2500);
                Assert.True(context.CancellationPending);
                // Once a cancel has happened, PreventCancel is refused.
                Assert.False(context.PreventCancel());
                // A call made after the cancel does not start.
                Assert.Throws<InvocationCancelException>(() => Service.WaitCancelable(0));
            }
        }

        [Fact]
        public void PreventedCancelIsRefusedAndCallCompletes()
        {
            using (var scope = new InvocationScope())
            {
                var context = scope.SetupContext<CancelableInvocationContext>();
                // Preventing first succeeds, so the later Cancel is refused and no cancellation
                // becomes pending.
                Assert.True(context.PreventCancel());

                Assert.False(context.Cancel());
                Assert.Equal(scope.Name, Service.WaitCancelable(10));
                Assert.False(context.CancellationPending);
            }
        }
    }

    public interface ISlowService
    {
        string Wait(int milliseconds);

        string WaitCancelable(int milliseconds);
    }

    /// <summary>
    /// Registered in Ixlazo.Tests.Services.config. Each method returns the name of the scope its caller set up.
    /// </summary>
    [SetInterceptor(typeof(TransparentProxyInterceptor), TypeToIntercept = typeof(ISlowService))]
    public class SlowService : ISlowService
    {
        /// <summary>
        /// 2000 ms is the limit when the context does not set its own.
        /// </summary>
        [TimeoutCallHandler(EachInvocationTimeout = 2000)]
        public string Wait(int milliseconds)
        {
            Thread.Sleep(milliseconds);
            // Current is the child scope the handler set up; its Parent is the caller's scope.
            return InvocationScope.Current.Parent.Name;
        }

        [CancelableCallHandler]
        public string WaitCancelable(int milliseconds)
        {
            Thread.Sleep(milliseconds);
            return InvocationScope.Current.Parent.Name;
        }
    }
}
