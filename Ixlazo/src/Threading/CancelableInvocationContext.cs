/*
 * Extends the timeout context with one-way cancel and prevent flags guarded by their own lock.
 * Cancel and PreventCancel each test the other flag and set their own under that lock, so
 * whichever is accepted first wins and the other returns false. Neither flag is cleared in this
 * class.
 */
namespace Ixlazo.Threading
{
    /// <summary>
    /// 取り消し可能な処理呼出しのコンテキスト情報を管理するクラスです。
    /// </summary>
    /// <remarks>
    /// <see cref="Cancel"/> と <see cref="PreventCancel"/> は排他であり、先に受け付けられた要求が優先されます。
    /// </remarks>
    public class CancelableInvocationContext : TimeoutInvocationContext
    {
        /// <summary>
        /// キャンセル要求とキャンセル抑止要求の同期オブジェクトです。
        /// </summary>
        private readonly object _cancelSyncRoot = new object();

        /// <summary>
        /// キャンセル要求を受け付けたかどうかを示す値です。
        /// </summary>
        private bool _cancellationPending;

        /// <summary>
        /// キャンセル受付を抑止したかどうかを示す値です。
        /// </summary>
        private bool _cancelPrevented;

        /// <summary>
        /// キャンセル要求されたかどうかを示す値を取得します。
        /// </summary>
        public bool CancellationPending
        {
            get
            {
                lock (_cancelSyncRoot)
                {
                    return _cancellationPending;
                }
            }
        }

        /// <summary>
        /// キャンセル要求します。実行中の呼出しの待機は直ちに解除されます。
        /// </summary>
        /// <returns>キャンセル要求を受け付けた場合は <c>true</c>、キャンセル受付が抑止されている場合は <c>false</c>。</returns>
        public bool Cancel()
        {
            lock (_cancelSyncRoot)
            {
                // Once PreventCancel has succeeded, cancellation is refused and no waits are
                // released.
                if (_cancelPrevented)
                {
                    return false;
                }
                _cancellationPending = true;
            }

            // 待機中の呼出しを解除する。
            foreach (var perCallContext in PerCallContexts)
            {
                // This loop runs after the lock is released, so the lock is not held while waiting
                // calls are woken. Only cancelable per-call contexts can be released; others are
                // skipped.
                var cancelable = perCallContext as CancelableInvocationPerCallContext;
                if (cancelable != null)
                {
                    cancelable.ReleaseByCancel();
                }
            }
            // Returns true even when no call is waiting. Calls started later see
            // CancellationPending and do not start.
            return true;
        }

        /// <summary>
        /// キャンセル受付を抑止します。
        /// </summary>
        /// <returns>抑止できた場合は <c>true</c>、既にキャンセル要求されている場合は <c>false</c>。</returns>
        public bool PreventCancel()
        {
            lock (_cancelSyncRoot)
            {
                // A cancel that has already been accepted cannot be undone, so prevention fails.
                if (_cancellationPending)
                {
                    return false;
                }
                _cancelPrevented = true;
                return true;
            }
        }

        /// <summary>
        /// 特定の処理呼び出しに対して <see cref="CancelableInvocationPerCallContext"/> を生成します。
        /// </summary>
        /// <param name="handler">処理制御に使用する <see cref="PerCallControllableCallHandlerBase"/> オブジェクト。</param>
        /// <returns>生成された処理呼び出しのためのコンテキスト情報。</returns>
        protected override InvocationPerCallContext InternalCreatePerCallContext(PerCallControllableCallHandlerBase handler)
        {
            // Creating the cancelable subtype is what lets Cancel find and release each call, and
            // lets CancelableCallHandler cast the result.
            return new CancelableInvocationPerCallContext(this, handler);
        }
    }
}
