/*
 * Tracks one intercepted call to completion and turns its outcome into the IMethodReturn handed
 * back to the interception pipeline. Complete records a result or an exception once. Under the
 * SyncRoot lock it marks the call completed, raises Completed and then releases the wait handle,
 * so a thread blocked in WaitCompletion wakes only after those steps. GetMethodReturn prefers a
 * recorded result, then a recorded error, then a special error from CreateSpecialError when
 * ThrowOnSpecialError is true, and otherwise returns a null return value. ThrowOnSpecialError
 * comes from the parent context first, then the handler, then defaults to true.
 */
using System;
using System.Threading;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.ObjectModel;
using Ixlazo.Properties;
using Ixlazo.BizLogic;

namespace Ixlazo.Threading
{
    /// <summary>
    /// 個々の呼出しごとのコンテキストを表現するクラス。
    /// </summary>
    public class InvocationPerCallContext : AbstractDisposable
    {
        /// <summary>
        /// Written only by Complete, which rejects calls that supply both, so at most one of these
        /// two is non-null.
        /// </summary>
        private IMethodReturn _methodReturn;
        private Exception _error;

        /// <summary>
        /// 完了イベントを表現する。
        /// </summary>
        public event EventHandler<EventArgs> Completed;

        /// <summary>
        /// 呼出しコンテキストを表現する。
        /// </summary>
        public PerCallControllableInvocationContext ParentContext
        {
            get;
            private set;
        }

        /// <summary>
        /// この呼出しを制御するコールハンドラを取得する。
        /// </summary>
        public PerCallControllableCallHandlerBase Handler
        {
            get;
            private set;
        }

        /// <summary>
        /// この呼出しが完了したかを取得する。
        /// </summary>
        public bool IsCompleted
        {
            get;
            private set;
        }

        /// <summary>
        /// エラーが発生したかを取得する。
        /// </summary>
        public bool HasError
        {
            get
            {
                return Error != null;
            }
        }

        /// <summary>
        /// エラーが発生していればそのエラー情報を返す。
        /// </summary>
        public Exception Error
        {
            get
            {
                // A recorded exception takes precedence. Otherwise the exception carried inside
                // the recorded return is used, so a call that ran but threw still reports
                // HasError.
                if (_error != null)
                {
                    return _error;
                }
                else if (_methodReturn != null)
                {
                    return _methodReturn.Exception;
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// メソッド実行不可能な特別なエラー（キャンセルやタイムアウトなど）が発生した場合に、
        /// 例外をスローさせるかどうかを返す。
        /// </summary>
        /// <remarks>
        /// 動作中の以下のようなプロパティ値から決定される。
        /// <code>ParentContext.ThrowOnSpecialError ?? Handler.ThrowOnSpecialError ?? (true)</code>
        /// キャンセルやタイムオーバーの要求時に、
        /// 目的としている処理を実行できない状態を伝えるか無視するかを決定する。
        /// 無視する選択をした場合は、次回以降のInvoke処理が実行された場合、
        /// 復帰値を返却するように動作するか、
        /// リトライやリカバリー機能を持つコールハンドラ利用する場合は、
        /// リトライ処理を行うよう動作する。
        /// </remarks>
        public bool ThrowOnSpecialError
        {
            // ParentContext and Handler must both be non-null here, since their members are read
            // directly. Example: a null parent value with a handler value of false gives false,
            // while a parent value of true overrides a handler value of false.
            get
            {
                // コンテキストで指定されていれば優先し
                // 未指定ならコールハンドラ、それでも未指定なら既定の動作をする。
                return ParentContext.ThrowOnSpecialError ??
                    Handler.ThrowOnSpecialError ?? true;
            }
        }

        /// <summary>
        /// Starts unsignalled and is set once by Complete. Nothing here resets it, so every
        /// WaitCompletion after completion returns at once.
        /// </summary>
        private readonly ManualResetEvent _waitCompletionHandle =
            new ManualResetEvent(false);

        /// <summary>
        /// コンテキストを指定して新しいインスタンスを生成する。
        /// </summary>
        /// <param name="parentContext">呼出しルート全体のコンテキスト情報</param>
        /// <param name="handler">呼出しを制御するコールハンドラ</param>
        public InvocationPerCallContext(
            PerCallControllableInvocationContext parentContext,
            PerCallControllableCallHandlerBase handler)
        {
            ParentContext = parentContext;
            Handler = handler;
        }

        /// <summary>
        /// 戻り値を取得する。
        /// </summary>
        /// <param name="input">戻り値を作る元となるMethodInvocation情報</param>
        /// <returns>作成した戻り値</returns>
        public IMethodReturn GetMethodReturn(IMethodInvocation input)
        {
            // 未実行のものは作成中の情報を復帰値として返す
            if (_methodReturn != null)
            {
                // A recorded return is handed back as it is, even if it carries an exception.
                return _methodReturn;
            }
            else if (_error != null)
            {
                return input.CreateExceptionMethodReturn(_error);
            }
            // isCompletedがfalseのときは、キャンセル要求があった可能性がある
            //   また、タイムアウトで完了していなくても呼び出された可能性もある
            else if (ThrowOnSpecialError)
            {
                // メソッドが未完了で、発生した事実を知りたい場合は例外エラーとして返す。
                Exception e = CreateSpecialError();
                // The base CreateSpecialError returns null, so without an override this falls
                // through to the null return value below.
                if (e != null)
                {
                    return input.CreateExceptionMethodReturn(e);
                }
            }

            // 未実行であることをクライアントコードに返す場合は、
            // なにもせず返す
            return input.CreateMethodReturn(null);
        }

        /// <summary>
        /// 特定のエラー、遅延などにより、「未完了／本来の戻り値と異なる」ことに対して
        /// の例外情報生成処理を行う。
        /// </summary>
        /// <returns>生成した例外情報。該当するエラーがない場合はnull</returns>
        protected virtual Exception CreateSpecialError()
        {
            return null;
        }

        /// <summary>
        /// 呼出しを終了させる。
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="error">発生したエラー</param>
        public void Complete(IMethodReturn result, Exception error)
        {
            // Supplying both a result and an error is rejected before the lock is taken. Supplying
            // neither is accepted: the call completes with no return and no error, and
            // GetMethodReturn then treats it like an unfinished call.
            if (result != null && error != null)
            {
                throw new ArgumentException(
                    MessageResources.ErrorThreadingEitherArgumentResultOrError.GetMessage(),
                    "error");
            }

            lock (SyncRoot)
            {
                // A second Complete throws InvalidOperationException, so only the first outcome is
                // ever kept.
                if (IsCompleted)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorThreadingPerCallContextAlreadyCompleted.GetMessage());
                }

                _error = error;
                _methodReturn = result;

                //Statusの更新を行ってからイベントをコールする仕様にする。
                IsCompleted = true;

                // The handle is set in finally, so waiters are released even if a Completed
                // handler throws. That exception still propagates out of Complete, after
                // IsCompleted and the outcome have been stored.
                try
                {
                    OnCompleted();
                }
                finally
                {
                    // 待ちスレッド側の待ちが解除されたときには、
                    // 既に完了（キャンセル）していると保障する
                    _waitCompletionHandle.Set();
                }
            }
        }

        /// <summary>
        /// 完了時処理を行う。
        /// </summary>
        protected virtual void OnCompleted()
        {
            // The delegate is copied to a local before the null check, so an unsubscribe on
            // another thread between the check and the call cannot cause a null invocation.
            // Handlers run on the thread that calls Complete, while the lock is held.
            EventHandler<EventArgs> handler = Completed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 完了通知を受け取るまで待機する。
        /// </summary>
        public void WaitCompletion()
        {
            // Blocks with no timeout: it returns at once if Complete has already run and keeps
            // waiting until Complete runs otherwise.
            _waitCompletionHandle.WaitOne();
        }

        /// <summary>
        /// マネージドリソースを破棄する。
        /// </summary>
        protected override void DisposeManagedResources()
        {
            _waitCompletionHandle.Dispose();
        }

        /// <summary>
        /// アンマネージドリソースを破棄する。
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
        }
    }
}
