/*
 * Runs the intercepted call through the timeout machinery of its base handler. It first checks the
 * cancelable context of the current InvocationScope, so a scope that is already cancelled never
 * starts the call.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Ixlazo.Threading
{
    /// <summary>
    /// 取り消し可能な呼出しを制御するコールハンドラです。
    /// 呼出しは <see cref="CancelableInvocationContext"/> のキャンセル要求またはタイムアウトで待機を終えます。
    /// </summary>
    public class CancelableCallHandler : TimeoutCallHandler
    {
        /// <summary>
        /// 次のハンドラをバックグラウンドで開始し、完了、タイムアウト、キャンセルのいずれかまで待機します。
        /// </summary>
        public override IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            var ctx = InvocationScope.Current.GetContext<CancelableInvocationContext>();
            // This cast relies on CancelableInvocationContext creating
            // CancelableInvocationPerCallContext instances.
            var call = ctx.CreatePerCallContext(this) as CancelableInvocationPerCallContext;

            // キャンセル要求済みの場合は呼出しを開始しない。
            if (!ctx.CancellationPending)
            {
                this.BeginInvoke(input, getNext, call);
                call.WaitTimeout();
            }
            return call.GetMethodReturn(input);
        }
    }
}
