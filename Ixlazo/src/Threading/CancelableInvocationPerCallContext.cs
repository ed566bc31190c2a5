/*
 * Adds cancellation to a timeout per-call context. The parent context's Cancel wakes this
 * context's wait early. The error reported afterwards is an InvocationCancelException while
 * cancellation is pending, and otherwise the base timeout error.
 */
using System;

namespace Ixlazo.Threading
{
    /// <summary>
    /// 取り消し可能な呼出しの情報を表現するクラス。
    /// </summary>
    public class CancelableInvocationPerCallContext : TimeoutInvocationPerCallContext
    {
        /// <summary>
        /// 呼出しコンテキストを取得する。
        /// </summary>
        public new CancelableInvocationContext ParentContext
        {
            get
            {
                // Casting to the base type reads the hidden ParentContext. The result is null if
                // the parent is not a CancelableInvocationContext.
                return ((InvocationPerCallContext)this).ParentContext as CancelableInvocationContext;
            }
        }

        /// <summary>
        /// 親の呼出しとコールハンドラを指定して新しいインスタンス生成を行う。
        /// </summary>
        /// <param name="parentContext">呼出しルート全体のコンテキスト情報</param>
        /// <param name="handler">呼出しを制御するコールハンドラ</param>
        public CancelableInvocationPerCallContext(
            PerCallControllableInvocationContext parentContext,
            PerCallControllableCallHandlerBase handler)
            : base(parentContext, handler)
        {
        }

        /// <summary>
        /// キャンセル要求により待機を解除する。
        /// </summary>
        internal void ReleaseByCancel()
        {
            // Cancellation reuses the timeout wait release, so a waiting call is freed the same
            // way as when its time runs out.
            ReleaseWaitingTimeout();
        }

        /// <summary>
        /// キャンセル要求されている場合に<see cref="InvocationCancelException"/>を返す。
        /// </summary>
        /// <returns>キャンセルされていない場合はタイムアウトの例外情報</returns>
        protected override Exception CreateSpecialError()
        {
            // Cancellation takes precedence over timeout whenever the flag is set, even if the
            // wait actually ended by timeout.
            if (ParentContext.CancellationPending)
            {
                return new InvocationCancelException();
            }

            return base.CreateSpecialError();
        }
    }
}
