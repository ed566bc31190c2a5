/*
 * Holds the state of one event-processing request: injected services, the target form, its locked
 * controls, the UI and background invocation contexts, and the run state. Cancel and PreventCancel
 * can be called before the background context exists. Each request is then kept in a flag under
 * one lock, and the CancelableContext setter replays it onto the context when the context is
 * assigned. After assignment, both calls and CancellationPending delegate to that context. The two
 * requests exclude each other: once one has set its flag, the other returns false.
 */
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.Threading;
using Ixlazo.Windows.Forms.Threading;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理要求の実行状態、およびアクセスが高速な情報を表現するクラスです。
    /// </summary>
    public class EventProcessContext : InvocationContext
    {
        /// <summary>
        /// Written only inside the setter's lock, but read without the lock by the getter and by
        /// CancellationPending.
        /// </summary>
        private CancelableInvocationContext _cancelableContext;

        /// <summary>
        /// Set by Cancel once accepted, even with no context yet, so the setter can replay it; it
        /// is never reset.
        /// </summary>
        private bool _innerCancellationPending;

        /// <summary>
        /// Set by PreventCancel once accepted; while it is set, Cancel returns false without
        /// setting the cancellation flag.
        /// </summary>
        private bool _innerPreventionCancelPending;

        /// <summary>
        /// One lock covers both flags and the context assignment, so a Cancel that races the setter
        /// is either replayed by the setter or forwarded to the new context, not lost.
        /// </summary>
        private readonly object _syncRoot = new object();

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public EventProcessContext()
        {
        }

        /// <summary>
        /// DIコンテナです。
        /// </summary>
        [Dependency]
        public IUnityContainer Container
        {
            get;
            set;
        }

        /// <summary>
        /// プログレスマネージャです。
        /// </summary>
        [Dependency]
        public IEventProcProgressManager ProgressManager
        {
            get;
            set;
        }

        /// <summary>
        /// イベント処理要求です。
        /// </summary>
        public EventProcessInfo ProcessInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 対象画面です。
        /// </summary>
        public Form TargetForm
        {
            get;
            set;
        }

        /// <summary>
        /// イベント処理要求実行中に操作を抑止する画面コントロールです。
        /// </summary>
        public LockControlInfo[] LockControls
        {
            get;
            set;
        }

        /// <summary>
        /// 進捗状況通知機能です。
        /// </summary>
        public IEventProcEventReporter EventReporter
        {
            get;
            set;
        }

        /// <summary>
        /// 画面スレッドの起動コンテキスト情報です。
        /// </summary>
        public UIInvocationContext UIContext
        {
            get;
            set;
        }

        /// <summary>
        /// 別スレッドの起動コンテキスト情報です。
        /// </summary>
        public CancelableInvocationContext CancelableContext
        {
            get
            {
                return _cancelableContext;
            }
            set
            {
                // Assigning null while either flag is set makes the replay call a member on null,
                // so the value must be non-null in that case.
                lock (_syncRoot)
                {
                    _cancelableContext = value;
                    // The results of the replayed Cancel and PreventCancel calls are discarded.
                    if (_innerCancellationPending)
                    {
                        _cancelableContext.Cancel();
                    }
                    if (_innerPreventionCancelPending)
                    {
                        _cancelableContext.PreventCancel();
                    }
                }
            }
        }

        /// <summary>
        /// 実行中のイベント処理クラスです。
        /// </summary>
        public IEventProcess Process
        {
            get;
            set;
        }

        /// <summary>
        /// 実行状態です。
        /// </summary>
        public EventProcRunState RunState
        {
            get;
            set;
        }

        /// <summary>
        /// キャンセル要求されたかどうかを示す値を取得します。
        /// </summary>
        public bool CancellationPending
        {
            get
            {
                // Before a context is assigned, only the local flag answers; afterwards the
                // context's own state decides, even if it differs from the flag.
                if (CancelableContext == null)
                {
                    return _innerCancellationPending;
                }
                else
                {
                    return CancelableContext.CancellationPending;
                }
            }
        }

        #region [Cancel / PreventCancel]

        /// <summary>
        /// キャンセル要求します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// キャンセル受付が抑止されていない場合はキャンセル要求の結果を、
        /// 抑止されている場合はキャンセル要求できないことを示すfalseを返します。
        ///  </para>
        /// </remarks>
        /// <returns>キャンセル要求できるかどうかを示す値</returns>
        public bool Cancel()
        {
            lock (_syncRoot)
            {
                // A successful PreventCancel blocks cancellation and leaves the cancellation flag
                // unset.
                if (_innerPreventionCancelPending)
                {
                    return false;
                }
                // The flag is set before forwarding, so it stays set even when the context's
                // Cancel returns false, and later PreventCancel calls then fail.
                _innerCancellationPending = true;
                if (CancelableContext == null)
                {
                    // With no context yet the request is accepted locally. Example: Cancel returns
                    // true here, and assigning a context later calls its Cancel.
                    return true;
                }
                return CancelableContext.Cancel();
            }
        }

        /// <summary>
        /// キャンセル受付を抑止することを外部委譲オブジェクトに要求します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// キャンセル受付抑止要求が成功したことを表すtrueを、
        /// 既にキャンセル要求されているなどの理由で要求に失敗したことを示すfalseを返します。
        /// </para>
        /// </remarks>
        /// <returns>キャンセル受付抑止要求に成功したかどうかを示す値</returns>
        public bool PreventCancel()
        {
            lock (_syncRoot)
            {
                if (_innerCancellationPending)
                {
                    return false;
                }
                // As in Cancel, the flag is recorded before the context is asked, whatever the
                // context answers.
                _innerPreventionCancelPending = true;
                if (CancelableContext == null)
                {
                    return true;
                }
                return CancelableContext.PreventCancel();
            }
        }

        #endregion
    }
}
