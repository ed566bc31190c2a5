/*
 * Holds per-invocation timing and origin data. The start time is taken at construction, and
 * ElapsedTime measures from it against the current clock on every read. The derived context also
 * records each per-call context it creates. Adding to and enumerating that list both lock the
 * list's SyncRoot, so handlers on several threads can use it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixlazo.Threading
{
    /// <summary>
    /// 処理の実行時のコンテキスト情報を管理する機能を持つクラスです。
    /// </summary>
    public class InvocationContext
    {
        /// <summary>
        /// 呼び出した時刻を取得または設定します。
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 処理に要した時間を取得します。
        /// </summary>
        public TimeSpan ElapsedTime
        {
            // Recomputed on every read, so it keeps growing until StartTime is set again.
            get { return DateTime.Now - this.StartTime; }
        }

        /// <summary>
        /// 発生元を取得または設定します。
        /// </summary>
        public InvocationScope Scope { get; internal set; }

        /// <summary>
        /// 発生元のコンテキスト型を取得します。
        /// </summary>
        public System.Type ContextType { get; internal set; }

        /// <summary>
        /// <see cref="InvocationContext"/> クラスのインスタンスを初期化します。
        /// </summary>
        public InvocationContext()
        {
            StartTime = DateTime.Now;
        }
    }

    /// <summary>
    /// 処理の実行時のコンテキスト情報を管理する機能を持つクラスです。
    /// </summary>
    public class PerCallControllableInvocationContext : InvocationContext
    {
        /// <summary>
        /// 特定の処理呼び出しエラーについて、既定の処理を例外を発生させるかどうかを取得または設定します。
        /// 文脈によらず、値を変更した時点から該当エラー発生時の動作を変更する場合に設定してください。
        /// </summary>
        public bool? ThrowOnSpecialError { get;	set; }

        /// <summary>
        /// 特定の処理呼び出しに対してコンテキストを生成するファクトリーメソッドです。
        /// </summary>
        /// <param name="handler">処理制御に使用する <see cref="PerCallControllableCallHandlerBase"/> オブジェクト。</param>
        /// <returns>生成された処理呼び出しのためのコンテキスト情報。</returns>
        public virtual InvocationPerCallContext CreatePerCallContext(PerCallControllableCallHandlerBase handler)
        {
            // The context is created through the virtual hook outside the lock; only adding it to
            // the list is locked.
            InvocationPerCallContext perCall = this.InternalCreatePerCallContext(handler);
            lock (((ICollection)this._perCallContexts).SyncRoot)
            {
                this._perCallContexts.Add(perCall);
            }
            return perCall;
        }

        /// <summary>
        /// The lock is held for the whole enumeration, until it finishes or the enumerator is
        /// disposed. Meanwhile, CreatePerCallContext on another thread waits.
        /// </summary>
        public IEnumerable<InvocationPerCallContext> PerCallContexts
        {
            get
            {
                lock (((ICollection)this._perCallContexts).SyncRoot)
                {
                    foreach (var perCallContext in this._perCallContexts)
                    {
                        yield return perCallContext;
                    }
                }
            }
        }

        /// <summary>
        /// Override to return a subclass; CreatePerCallContext stores whatever this returns.
        /// </summary>
        protected virtual InvocationPerCallContext InternalCreatePerCallContext(PerCallControllableCallHandlerBase handler)
        {
            return new InvocationPerCallContext(this, handler);
        }

        /// <summary>
        /// Entries are only ever added in this class, never removed.
        /// </summary>
        private List<InvocationPerCallContext> _perCallContexts = new List<InvocationPerCallContext>();
    }
}
