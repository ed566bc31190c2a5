/*
 * A base for interception call handlers that run the rest of the pipeline asynchronously.
 * BeginInvoke starts InternalInvoke with the invocation and next-handler delegate, passing the
 * per-call context as async state. When the call completes, the context receives either the
 * IMethodReturn or the exception.
 */
using System;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Ixlazo.Threading
{
    public abstract class PerCallControllableCallHandlerBase : CallHandlerBase
    {
        public bool? ThrowOnSpecialError { get; set; }

        protected IAsyncResult BeginInvoke(
            IMethodInvocation input,
            GetNextHandlerDelegate getNext,
            InvocationPerCallContext runtimeContext)
        {
            var internalInvoker = new InternalInvoker(InternalInvoke);
            return InvocationHelper.BeginInvoke(
                internalInvoker,
                new object[] { input, getNext },
                new AsyncCallback(InvokeCompleted),
                runtimeContext);
        }

        private void InvokeCompleted(IAsyncResult ar)
        {
            var ctx = InvocationHelper.GetAsyncState(ar) as InvocationPerCallContext;
            try
            {
                var ret = InvocationHelper.EndInvoke(ar) as IMethodReturn;
                ctx.Complete(ret, null);
            }
            catch (Exception ex)
            {
                // The exception is handed to the context rather than rethrown on the callback
                // thread.
                ctx.Complete(null, ex);
            }
        }
    }
}
