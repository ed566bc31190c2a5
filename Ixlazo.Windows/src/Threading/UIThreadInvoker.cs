/*
 * Runs a delegate on the thread that created a control. BeginInvoke queues the call and returns at
 * once. Invoke waits for the call, returns its result, and rethrows an exception from the delegate
 * as ControlInvocationException on the caller's thread.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.Threading
{
    /// <summary>
    /// コントロールを作成したUIスレッドで処理を呼び出す機能を提供します。
    /// </summary>
    public static class UIThreadInvoker
    {
        /// <summary>
        /// 指定したコントロールのUIスレッドで、処理を非同期に呼び出します。
        /// </summary>
        /// <param name="target">UIスレッドを特定するコントロール。</param>
        /// <param name="method">呼び出す処理。</param>
        /// <param name="args">処理に渡す引数。</param>
        /// <returns>非同期呼び出しの結果を表す <see cref="IAsyncResult"/>。</returns>
        public static IAsyncResult BeginInvoke(Control target, Delegate method, params object[] args)
        {
            ArgumentChecker.CheckNotNull("target", target);
            ArgumentChecker.CheckNotNull("method", method);

            // Returns at once; args are passed to the delegate as its parameters.
            return target.BeginInvoke(method, args);
        }

        /// <summary>
        /// 指定したコントロールのUIスレッドで処理を呼び出し、終了を待ちます。
        /// </summary>
        /// <remarks>
        /// 呼び出し元がUIスレッドの場合は、そのまま呼び出します。
        /// 処理が例外を送出した場合は、その例外を
        /// <see cref="ControlInvocationException"/> に格納して送出します。
        /// </remarks>
        /// <param name="target">UIスレッドを特定するコントロール。</param>
        /// <param name="method">呼び出す処理。</param>
        /// <param name="args">処理に渡す引数。</param>
        /// <returns>処理の戻り値。</returns>
        /// <exception cref="ControlInvocationException">UIスレッドで処理が例外を送出した場合。</exception>
        public static object Invoke(Control target, Delegate method, params object[] args)
        {
            ArgumentChecker.CheckNotNull("target", target);
            ArgumentChecker.CheckNotNull("method", method);

            // 例外はUIスレッドで捕捉し、元の例外のまま呼び出し元に渡す
            Exception error = null;
            Func<object> call = () =>
            {
                try
                {
                    // DynamicInvoke wraps an exception thrown by the method in
                    // TargetInvocationException, and InnerException unwraps the original. Argument
                    // mismatch errors are not caught and pass through unwrapped.
                    return method.DynamicInvoke(args);
                }
                catch (TargetInvocationException ex)
                {
                    error = ex.InnerException;
                    return null;
                }
            };
            // When InvokeRequired is false the call runs directly on the current thread, so Invoke
            // also works from the UI thread itself.
            object result = target.InvokeRequired ? target.Invoke(call) : call();

            // error is written inside the call and read only after it has finished, on either
            // path.
            if (error != null)
            {
                throw new ControlInvocationException(error.Message, error);
            }
            return result;
        }
    }
}
