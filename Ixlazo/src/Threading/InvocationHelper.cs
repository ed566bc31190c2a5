/*
 * Runs a delegate on a thread-pool thread while carrying over the InvocationScope that was current
 * when the call began. BeginInvoke captures the scope and the user state in an
 * InvocationAsyncState, queues InvocationAsyncResult.Run, and returns that result object.
 * EndInvoke blocks on its wait handle, then returns the delegate's value or rethrows the worker's
 * exception. EndInvoke and GetAsyncState accept only results produced by BeginInvoke.
 */
using System;
using System.Reflection;
using System.Threading;
using Ixlazo.ExceptionHandling;
using Ixlazo.Properties;

namespace Ixlazo.Threading
{
    /// <summary>
    /// インヴォーケーション スコープを引き継いでデリゲートを非同期に実行する機能を提供します。
    /// </summary>
    /// <remarks>
    /// 非同期処理開始時の <see cref="InvocationScope.Current"/> を <see cref="InvocationAsyncState"/> に保存し、
    /// ワーカースレッドではその子スコープの中でデリゲートを実行します。
    /// </remarks>
    public static class InvocationHelper
    {
        /// <summary>
        /// デリゲートの非同期実行を開始します。
        /// </summary>
        /// <param name="method">実行するデリゲート。</param>
        /// <param name="args">デリゲートに渡す引数。</param>
        /// <param name="callback">実行完了時に呼び出される <see cref="AsyncCallback"/>。</param>
        /// <param name="state">ユーザー指定の状態値。<see cref="GetAsyncState"/> で取得できます。</param>
        /// <returns>非同期操作を表す <see cref="IAsyncResult"/>。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="method"/>が<c>null</c>です。</exception>
        /// <exception cref="InvalidOperationException">現在のスレッドにインヴォーケーション スコープがありません。</exception>
        public static IAsyncResult BeginInvoke(Delegate method, object[] args, AsyncCallback callback, object state)
        {
            // The scope is captured here, on the calling thread and before queuing, because Run
            // needs it later on the worker thread.
            var result = new InvocationAsyncResult(new InvocationAsyncState(method, state), args, callback);
            // The worker may finish, and the callback may run, before BeginInvoke returns the
            // result.
            ThreadPool.QueueUserWorkItem(result.Run);
            return result;
        }

        /// <summary>
        /// 非同期実行の完了を待機し、デリゲートの戻り値を取得します。
        /// </summary>
        /// <param name="ar"><see cref="BeginInvoke"/> が返した <see cref="IAsyncResult"/>。</param>
        /// <returns>デリゲートの戻り値。</returns>
        /// <exception cref="ArgumentException"><paramref name="ar"/>が<see cref="BeginInvoke"/>の結果ではありません。</exception>
        public static object EndInvoke(IAsyncResult ar)
        {
            var result = GetInvocationAsyncResult(ar);
            // The event stays set once signalled, so EndInvoke can be called repeatedly. Each call
            // returns the same value or rethrows the same exception.
            result.AsyncWaitHandle.WaitOne();
            if (result.Error != null)
            {
                // ワーカースレッドでのスタックトレースを引き継いで再スローする。
                ExceptionUtility.SaveStackTrace(result.Error);
                throw result.Error;
            }
            return result.ReturnValue;
        }

        /// <summary>
        /// <see cref="BeginInvoke"/> に指定したユーザー指定の状態値を取得します。
        /// </summary>
        /// <param name="ar"><see cref="BeginInvoke"/> が返した <see cref="IAsyncResult"/>。</param>
        /// <returns>ユーザー指定の状態値。</returns>
        /// <exception cref="ArgumentException"><paramref name="ar"/>が<see cref="BeginInvoke"/>の結果ではありません。</exception>
        public static object GetAsyncState(IAsyncResult ar)
        {
            // AsyncState returns the whole InvocationAsyncState, so the value the caller passed is
            // reached through it here.
            return GetInvocationAsyncResult(ar).InvocationState.State;
        }

        private static InvocationAsyncResult GetInvocationAsyncResult(IAsyncResult ar)
        {
            ArgumentChecker.CheckNotNull("ar", ar);
            var result = ar as InvocationAsyncResult;
            if (result == null)
            {
                // Any IAsyncResult not created by BeginInvoke is rejected, including one from a
                // delegate's own BeginInvoke.
                throw new ArgumentException(
                    MessageResources.ErrorThreadingTargetDelegateNotFound.GetMessage(), "ar");
            }
            return result;
        }

        /// <summary>
        /// <see cref="InvocationHelper"/> による非同期操作の状態を表します。
        /// </summary>
        private sealed class InvocationAsyncResult : IAsyncResult
        {
            /// <summary>
            /// Starts unsignalled and is set once, by Run.
            /// </summary>
            private readonly ManualResetEvent _completed = new ManualResetEvent(false);
            private readonly object[] _args;
            private readonly AsyncCallback _callback;

            public InvocationAsyncResult(InvocationAsyncState state, object[] args, AsyncCallback callback)
            {
                InvocationState = state;
                _args = args;
                _callback = callback;
            }

            public InvocationAsyncState InvocationState { get; private set; }

            public object ReturnValue { get; private set; }

            public Exception Error { get; private set; }

            public object AsyncState
            {
                get { return InvocationState; }
            }

            public WaitHandle AsyncWaitHandle
            {
                get { return _completed; }
            }

            public bool CompletedSynchronously
            {
                get { return false; }
            }

            public bool IsCompleted { get; private set; }

            /// <summary>
            /// ワーカースレッドで、開始時のスコープの子スコープを作成してデリゲートを実行します。
            /// </summary>
            public void Run(object unused)
            {
                // The new scope is a child of the scope captured at BeginInvoke. The using block
                // ends it only after the callback has run.
                using (new InvocationScope(InvocationState.Scope))
                {
                    try
                    {
                        // DynamicInvoke wraps exceptions thrown by the delegate in
                        // TargetInvocationException, so the inner exception is stored. Other
                        // exceptions, such as argument mismatches, are stored as they are.
                        ReturnValue = InvocationState.AsyncDelegate.DynamicInvoke(_args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        Error = ex.InnerException;
                    }
                    catch (Exception ex)
                    {
                        Error = ex;
                    }

                    // The results are written before the event is set, so a thread woken in
                    // EndInvoke sees ReturnValue and Error.
                    IsCompleted = true;
                    _completed.Set();

                    // The callback runs after completion is signalled and still inside the child
                    // scope, so it can call EndInvoke without blocking.
                    if (_callback != null)
                    {
                        _callback(this);
                    }
                }
            }
        }
    }
}
