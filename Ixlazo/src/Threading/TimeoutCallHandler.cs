/*
 * A call handler that starts the intercepted call on the base class's asynchronous path. It then
 * blocks the calling thread in WaitTimeout on a per-call context taken from the current
 * InvocationScope, and returns what that context produces as the method's result.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Ixlazo.Threading
{
    public class TimeoutCallHandler : PerCallControllableCallHandlerBase
    {
        public int? TotalTimeout { get; set; }
        public int? EachInvocationTimeout { get; set; }

        public override IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            var scp = InvocationScope.Current;
            var ctx = scp.GetContext<TimeoutInvocationContext>();
            var call = ctx.CreatePerCallContext(this) as TimeoutInvocationPerCallContext;

            this.BeginInvoke(input, getNext, call);

            call.WaitTimeout();
            return call.GetMethodReturn(input);
        }
    }
}
