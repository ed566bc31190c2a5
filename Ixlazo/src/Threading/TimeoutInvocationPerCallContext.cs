/*
 * Per-call context that bounds how long a caller waits for one intercepted call. WaitTimeout picks
 * a wait time from the total budget left on the parent context and the per-call limit. It then
 * blocks until completion releases it or the time runs out, and records whether the wait timed
 * out. OnCompleted releases that wait after the base completion steps. When the return of a
 * timed-out call is built, CreateSpecialError throws a TimeoutException that reports the wait that
 * was used.
 */
using System;
using System.Threading;
using Ixlazo.Properties;

namespace Ixlazo.Threading
{
    /// <summary>
    /// タイムアウト呼出しの情報を表現するクラス。
    /// </summary>
    public class TimeoutInvocationPerCallContext : InvocationPerCallContext
    {        
        /// <summary>
        /// 最大実行時間(ミリ秒)を取得する。
        /// </summary>
        public int? TotalTimeout
        {
            get
            {
                // A value on the parent context overrides the handler's; null on both means no
                // total limit.
                return ParentContext.TotalTimeout ?? Handler.TotalTimeout;
            }
        }

        /// <summary>
        /// 内部でのそれぞれの呼出しの最大実行時間(ミリ秒)を取得する。
        /// </summary>
        public int? EachInvocationTimeout
        {
            get
            {
                return ParentContext.EachInvocationTimeout ??
                          Handler.EachInvocationTimeout;
            }
        }

        /// <summary>
        /// タイムアウトが発生したかを取得する。
        /// </summary>
        public bool TimedOut
        {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="WaitTimeout"/>で使用した待機時間(ミリ秒)を取得する。
        /// </summary>
        public int Timeout
        {
            get;
            private set;
        }

        /// <summary>
        /// 呼出しコンテキストを取得する。
        /// </summary>
        public new TimeoutInvocationContext ParentContext
        {
            get
            {
                // The as cast yields null when the stored context is not a
                // TimeoutInvocationContext.
                return base.ParentContext as TimeoutInvocationContext;
            }
        }

        /// <summary>
        /// この呼出しを制御するコールハンドラを取得する。
        /// </summary>
        public new TimeoutCallHandler Handler
        {
            get
            {
                return base.Handler as TimeoutCallHandler;
            }
        }

        /// <summary>
        /// Separate from the base completion handle. It is set by OnCompleted and never reset here,
        /// so a WaitTimeout after completion returns at once with TimedOut false.
        /// </summary>
        private readonly ManualResetEvent _waitTarget = new ManualResetEvent(false);

        /// <summary>
        /// 親の呼出しとコールハンドラを指定して新しいインスタンス生成を行う。
        /// </summary>
        /// <param name="parentContext">呼出しルート全体のコンテキスト情報</param>
        /// <param name="handler">呼出しを制御するコールハンドラ</param>
        public TimeoutInvocationPerCallContext(
            PerCallControllableInvocationContext parentContext,
            PerCallControllableCallHandlerBase handler)
            : base(parentContext, handler)
        {
        }

        /// <summary>
        /// タイムアウトするまで呼出しを待機する。
        /// </summary>
        public void WaitTimeout()
        {
            Timeout = GetTimeout();
            // WaitOne returns false only when the time elapsed without the event being set, and
            // that is recorded as a timeout. Example: a 0 ms wait on an unsignalled event returns
            // false immediately and sets TimedOut.
            bool result = _waitTarget.WaitOne(Timeout, false);
            TimedOut = !result;
        }

        /// <summary>
        /// 待機を解除する。
        /// </summary>
        protected void ReleaseWaitingTimeout()
        {
            _waitTarget.Set();
        }

        /// <summary>
        /// タイムアウトしている場合に<see cref="TimeoutException"/>をスローする。
        /// </summary>
        /// <returns>タイムアウトしていない場合の例外情報</returns>
        protected override Exception CreateSpecialError()
        {
            if (TimedOut == true)
            {
                throw new TimeoutException(
                    string.Concat("Timeout=[", Timeout, "]msec"));
            }

            return base.CreateSpecialError();
        }


        /// <summary>
        /// 完了時処理を行う。
        /// </summary>
        protected override void OnCompleted()
        {
            base.OnCompleted();

            // 処理が完了した事実をタイムアウトしている場合でも、
            // 完了イベントを通知する。
            // これにより、待ちスレッドの解除を行い、再度コールドハンドラに
            // 操作を戻すことができる
            ReleaseWaitingTimeout();
        }

        /// <summary>
        /// Example: TotalTimeout 10000 with 7000 ms already elapsed leaves 3000. With
        /// EachInvocationTimeout 5000 the wait is 3000; with 2000 it is 2000. With neither limit
        /// set, the wait is Timeout.Infinite.
        /// </summary>
        private int GetTimeout()
        {
            //合計時間が設定されており、個別呼出しの時間も設定されている場合は
            //有効保持時間と個別呼出し時間のどちらか小さい方
            if (TotalTimeout.HasValue)
            {
                if (EachInvocationTimeout.HasValue)
                {
                    if (GetRemainingTotalTimeout() < EachInvocationTimeout.Value)
                    {
                        return GetRemainingTotalTimeout();
                    }
                    else
                    {
                        return EachInvocationTimeout.Value;
                    }
                }
                else
                {
                    return GetRemainingTotalTimeout();
                }
            }
            else
            {
                if (EachInvocationTimeout.HasValue)
                {
                    return EachInvocationTimeout.Value;
                }
                else
                {
                    return System.Threading.Timeout.Infinite;
                }
            }
        }

        private int GetRemainingTotalTimeout()
        {
            if (TotalTimeout.HasValue)
            {
                // Elapsed time is truncated to whole milliseconds, and the remainder is clamped at
                // 0. An exhausted budget therefore gives a zero wait, which times out at once
                // unless the call has already completed.
                int value = TotalTimeout.Value - (int)ParentContext.ElapsedTime.TotalMilliseconds;
                if (value > 0)
                {
                    return value;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return int.MaxValue;
            }
        }

        /// <summary>
        /// マネージドリソースを破棄する。
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Disposes its own wait handle before the base class disposes the completion handle.
            _waitTarget.Dispose();
            base.DisposeManagedResources();
        }
    }
}
