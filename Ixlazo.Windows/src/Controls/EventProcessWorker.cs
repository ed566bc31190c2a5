/*
 * Runs a configured event process (validation, request building, business logic, response
 * reflection) for the form that hosts TargetControl, either on the calling thread or through an
 * asynchronous delegate call. The _context field, guarded by _contextLock, marks a run in
 * progress: RunWorker and RunWorkerAsync set it under the lock and refuse to start while it is
 * set, and DoWork clears it in a finally block when the process ends. The designer-facing
 * properties and events hold no state themselves; they forward to an EventProcessInfo and an
 * IEventProcEventReporter that are created on first use and attached by CreateContext to each new
 * context. The Unity container used for both the context and the process is looked up by the
 * target form's assembly name.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.ExceptionHandling;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.Properties;
using Ixlazo.Windows.Forms.Threading;

namespace Ixlazo.Windows.Forms.Controls
{
    /// <summary>
    /// イベント処理の進行に沿って各種処理を実行するコンポーネントです。
    /// </summary>
    [Designer(
        "Ixlazo.Windows.Forms.Controls.Design.EventProcessWorkerDesigner, Ixlazo.Design")]
    public class EventProcessWorker : Component
    {
        #region Fields

        /// <summary>
        /// イベント処理を非同期に実行するためのデリゲート。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>イベント処理の結果。</returns>
        private delegate EventProcessResult DoWorkInvoker(EventProcessContext context);

        /// <summary>
        /// 状態を排他制御するためのロック オブジェクト。
        /// </summary>
        private readonly object _contextLock = new object();

        /// <summary>
        /// 進行中のイベント処理のコンテキスト情報。
        /// 実行中でない場合はnull。
        /// </summary>
        private EventProcessContext _context;

        /// <summary>
        /// 初期化されたイベント処理の定義情報。
        /// イベント処理の定義情報を取得する前にnull。
        /// </summary>
        private EventProcessInfo _processInfo;

        /// <summary>
        /// 初期化されたイベント進行状態管理オブジェクト。
        /// </summary>
        private IEventProcEventReporter _eventReporter;

        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// <see cref="EventProcessWorker"/>の新しいインスタンスを初期化する。
        /// </summary>
        public EventProcessWorker()
        {
            // InitializeComponent creates the components container that Dispose later disposes.
            InitializeComponent();
        }

        /// <summary>
        /// <see cref="EventProcessWorker"/>の新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="container">このコンポーネントが新しく登録されるコンテナ。</param>
        public EventProcessWorker(IContainer container)
        {
            // Adding this component to the given container lets that container dispose it along
            // with its other components; a null container throws before initialization runs.
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// データ検証(入力値検証)、ビジネスロジック実行などの
        /// イベント処理を実行する。
        /// </summary>
        /// <returns>
        /// イベント処理の結果。
        /// 既に処理中の場合は null。
        /// </returns>
        public EventProcessResult RunWorker()
        {
            // The null check and the assignment of _context happen under one lock, so two
            // concurrent callers cannot both start a run; the first to set _context wins and the
            // other gets null.
            lock (_contextLock)
            {
                if (_context != null)
                {
                    return null;
                }

                // CreateContext runs inside the lock; if it throws (for example because
                // TargetControl is not on a form), _context is never assigned and a later call can
                // try again.
                _context = CreateContext();
            }

            // DoWork runs on the calling thread outside the lock, so CancelAsync and IsBusy can
            // observe the run while it executes.
            return DoWork(_context);
        }

        /// <summary>
        /// <see cref="EventProcessWorker"/> の実行を非同期に開始する。
        /// </summary>
        /// <returns>
        /// <para>
        /// 非同期処理が正常に起動できた場合は true、
        /// 処理中の場合など起動できなかった場合は false。
        /// </para>
        /// <para>
        /// 追加の例外・提示情報・処理結果などは
        /// <see cref="Completed"/>の引数に渡されるコンテキスト情報で確認する。
        /// </para>
        /// </returns>
        /// <exception cref="Exception">
        /// CreateContext(ViewData含む)やイベント処理の非同期処理が開始できない例外。
        /// </exception>
        public bool RunWorkerAsync()
        {
            // Same start guard as RunWorker, but a run already in progress is reported as false
            // instead of null.
            lock (_contextLock)
            {
                if (_context != null)
                {
                    return false;
                }

                _context = CreateContext();
            }

            // BeginInvoke on the delegate runs DoWorkForAsync on a thread-pool thread and this
            // method returns true at once; no callback or state is passed, so the
            // EventProcessResult is not returned here and outcomes must be read from the context
            // given to Completed.
            DoWorkInvoker work = DoWorkForAsync;
            work.BeginInvoke(_context, null, null);
            return true;
        }

        /// <summary>
        /// 非同期処理で実行中の
        /// <see cref="RunWorkerAsync()"/>によるイベント処理の
        /// キャンセル要求を行う。
        /// </summary>
        /// <returns>
        /// <para>キャンセル要求が受け付けられた場合は true、
        /// 未処理あるいは完了済みの場合、
        /// 非同期処理を取り消せないイベント処理の場合は false。
        /// </para>
        /// </returns>
        public bool CancelAsync()
        {
            // Holding the lock across the null check and Cancel keeps ReleaseContext from clearing
            // _context in between; with nothing running the answer is false, otherwise the
            // context's Cancel decides.
            lock (_contextLock)
            {
                if (_context == null)
                {
                    return false;
                }

                return _context.Cancel();
            }
        }

        /// <summary>
        /// Shared by both entry points: resolves the event process by name, runs it against the
        /// form's view data and returns its result, while any exception from CreateEventProcess,
        /// ViewData or Execute propagates to the caller.
        /// </summary>
        private EventProcessResult DoWork(EventProcessContext context)
        {
            EventProcessResult result;

            try
            {
                IEventProcess process = CreateEventProcess();
                // ViewData is read here at execution time, so on the asynchronous path it is read
                // from the background thread; it throws InvalidOperationException when the form
                // has no public ViewData property or the value is null.
                result = process.Execute(context, ViewData);
            }
            finally
            {
                // Clearing the context in finally is what makes IsBusy false again; without it a
                // single failed run would make every later start call return null or false.
                ReleaseContext();
            }

            return result;
        }

        /// <summary>
        /// Background entry point: an exception from DoWork is caught here because nothing observes
        /// the BeginInvoke call, then marshalled to the UI thread of TargetForm and rethrown there;
        /// in that case null is returned.
        /// </summary>
        private EventProcessResult DoWorkForAsync(EventProcessContext context)
        {
            EventProcessResult result = null;

            try
            {
                result = DoWork(context);
            }
            catch (Exception exception)
            {
                Exception capturedException = exception;

                // 例外の発生時に、スレッド間の境界をまたがないように処理する
                UIThreadInvoker.BeginInvoke(
                    TargetForm,
                    new MethodInvoker(() =>
                    {
                        // スタックトレースが消えてしまうため、保存して再度例外をスロー
                        ExceptionUtility.SaveStackTrace(capturedException);
                        // Rethrowing inside the UI-thread callback makes the failure surface
                        // through the UI thread's own exception handling instead of being lost on
                        // the pool thread.
                        throw capturedException;
                    }));
            }

            return result;
        }

        /// <summary>
        /// The only place _context is cleared; it uses the same lock as the start and cancel paths.
        /// </summary>
        private void ReleaseContext()
        {
            lock (_contextLock)
            {
                _context = null;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// イベント処理の進行状態管理オブジェクトを生成する。
        /// </summary>
        /// <returns>イベント処理の進行状態管理オブジェクト。</returns>
        protected virtual IEventProcEventReporter CreateEventReporter()
        {
            // The reporter is given this component's EventHandlerList; CreateContext later
            // attaches this one reporter instance to every context.
            return new EventProcEventReporter(Events);
        }

        /// <summary>
        /// イベント処理の定義情報を生成する。
        /// </summary>
        /// <returns>初期化されたイベント処理定義情報。</returns>
        protected virtual EventProcessInfo CreateEventProcessInfo()
        {
            // Virtual so derived workers can supply a prepared definition; called only on the
            // first ProcessInfo access.
            return new EventProcessInfo();
        }

        /// <summary>
        /// <see cref="TargetForm"/>で指定されている
        /// フォームのビュー データを取得する。
        /// </summary>
        /// <value>
        /// <para><see cref="TargetForm"/>で指定されているフォームのビュー データ。</para>
        /// </value>
        /// <exception cref="InvalidOperationException">
        /// <para><see cref="TargetForm"/>で指定されているフォームが
        /// ビュー データをサポートしない場合。</para>
        /// <para>ビュー データが null 参照である場合。</para>
        /// </exception>
        protected virtual object ViewData
        {
            get
            {
                // HasViewData walks the form's type hierarchy for a public instance property named
                // ViewData, and GetViewData reads it by name, so the form needs no common base
                // type or interface.
                if (!FormUtility.HasViewData(TargetForm))
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorEventsPropertyNotFound.GetMessage(
                            TargetForm.GetType(),
                            "ViewData"));
                }

                object viewData = FormUtility.GetViewData(TargetForm);
                // A ViewData property that exists but returns null is rejected as well, so callers
                // of this getter always receive a non-null object.
                if (viewData == null)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInvalidPropertyNull.GetMessage(
                            TargetForm.GetType(),
                            "ViewData"));
                }

                return viewData;
            }
        }

        /// <summary>
        /// <see cref="EventProcessContext"/>を作成する。
        /// </summary>
        /// <returns>作成された<see cref="EventProcessContext"/></returns>
        protected virtual EventProcessContext CreateContext()
        {
            // The lookup key is the assembly name of the form's type, so forms from different
            // assemblies may get different application containers.
            IUnityContainer container = UnityManager.GetApplicationContainer(
                FormUtility.GetFormAssemblyName(TargetForm));

            EventProcessContext context =
                EventProcessManager.CreateEventProcessContext(container);
            // The reporter and definition held by this worker, created on first use, are attached
            // to each new context.
            context.EventReporter = EventReporter;
            context.ProcessInfo = ProcessInfo;
            context.TargetForm = TargetForm;
            // LockControls is read as it is when the context is created; assigning a new array
            // later affects only the next run.
            context.LockControls = LockControls;

            return context;
        }

        /// <summary>
        /// <see cref="IEventProcess"/>を作成する。
        /// </summary>
        /// <returns>作成された<see cref="IEventProcess"/></returns>
        protected virtual IEventProcess CreateEventProcess()
        {
            //---------------------------------------------------------------- 依存関係コンテナ

            IUnityContainer container = UnityManager.GetApplicationContainer(
                FormUtility.GetFormAssemblyName(TargetForm));

            // The process is resolved by EventProcessName from the same assembly-keyed container
            // on every DoWork call, so a changed name takes effect on the next run.
            return EventProcessManager.GetEventProcess(container, this.EventProcessName);
        }

        #endregion

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="EventProcessWorker"/>
        /// and optionally releases the
        /// <see cref="EventProcessWorker"/>.
        /// </summary>
        /// <param name="disposing">
        /// Is it true when you release both managed and unmanaged resources.<br />
        /// Is it false when you release unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container created in InitializeComponent is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #region プロパティ

        /// <summary>
        /// <see cref="TargetControl"/>が配置されているフォームを取得する。
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <para><see cref="TargetControl"/>が null 参照である場合。</para>
        /// <para><see cref="TargetControl"/>が配置されているフォームが見つからない場合。</para>
        /// </exception>
        [Browsable(false)]
        public Form TargetForm
        {
            // Evaluated on every access: FindForm is called again each time, so moving
            // TargetControl to another form changes the form used by the next run; it throws when
            // TargetControl is unset or not placed on a form.
            get
            {
                if (TargetControl == null)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInvalidPropertyNull.GetMessage(
                            GetType(),
                            "TargetControl"));
                }

                Form form = TargetControl.FindForm();
                if (form == null)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorControlsTargetFormNotFound.GetMessage(
                            TargetControl.GetType(),
                            TargetControl.Name));
                }

                return form;
            }
        }

        /// <summary>
        /// イベント処理の対象となるコントロールを取得または設定する。
        /// </summary>
        [Browsable(false)]
        public Control TargetControl
        {
            get;
            set;
        }

        /// <summary>
        /// イベント処理が実行中かどうかを取得する。
        /// </summary>
        [Browsable(false)]
        public bool IsBusy
        {
            get
            {
                // IsBusy is the public face of IsRunning; both report whether a context is
                // currently held.
                return IsRunning;
            }
        }

        /// <summary>
        /// イベント処理が実行中かどうかを取得する。
        /// </summary>
        protected bool IsRunning
        {
            get
            {
                // True from the moment a start call assigns _context until ReleaseContext clears
                // it, covering the whole of DoWork.
                return _context != null;
            }
        }

        /// <summary>
        /// イベント処理の開始時に発生します。
        /// </summary>
        [Category("000.イベント処理開始")]
        public event EventHandler<EventProcEventArgs> Started
        {
            // Registration for every event of this component is forwarded to EventReporter, so
            // adding or removing any handler creates the reporter if it does not exist yet.
            add
            {
                EventReporter.AddStartedHandler(value);
            }

            remove
            {
                EventReporter.RemoveStartedHandler(value);
            }
        }

        /// <summary>
        /// 入力値検証の前に発生します。
        /// </summary>
        [Category("010.入力値検証")]
        public event EventHandler<ViewDataValidatingEventArgs> Validating
        {
            add
            {
                EventReporter.AddValidatingHandler(value);
            }

            remove
            {
                EventReporter.RemoveValidatingHandler(value);
            }
        }

        /// <summary>
        /// 入力値検証の後に発生します。
        /// </summary>
        [Category("010.入力値検証")]
        public event EventHandler<ViewDataValidatedEventArgs> Validated
        {
            add
            {
                EventReporter.AddValidatedHandler(value);
            }

            remove
            {
                EventReporter.RemoveValidatedHandler(value);
            }
        }

        /// <summary>
        /// 入力値検証結果の表示後に発生します。
        /// </summary>
        [Category("010.入力値検証")]
        public event EventHandler<ViewDataValidationEventArgs> DisplayedValidationResults
        {
            add
            {
                EventReporter.AddDisplayedValidationResultsHandler(value);
            }

            remove
            {
                EventReporter.RemoveDisplayedValidationResultsHandler(value);
            }
        }

        /// <summary>
        /// 要求データ生成の前に発生します。
        /// </summary>
        [Category("020.要求データ生成")]
        public event EventHandler<RequestDataBuildingEventArgs> BuildingRequest
        {
            add
            {
                EventReporter.AddBuildingRequestHandler(value);
            }

            remove
            {
                EventReporter.RemoveBuildingRequestHandler(value);
            }
        }

        /// <summary>
        /// 要求データ生成の後に発生します。
        /// </summary>
        [Category("020.要求データ生成")]
        public event EventHandler<RequestDataBuiltEventArgs> BuiltRequest
        {
            add
            {
                EventReporter.AddBuiltRequestHandler(value);
            }

            remove
            {
                EventReporter.RemoveBuiltRequestHandler(value);
            }
        }

        /// <summary>
        /// ビジネスロジック実行の前に発生します。
        /// </summary>
        [Category("030.ビジネスロジック実行")]
        public event EventHandler<BizLogicExecutingEventArgs> Executing
        {
            add
            {
                EventReporter.AddExecutingHandler(value);
            }

            remove
            {
                EventReporter.RemoveExecutingHandler(value);
            }
        }

        /// <summary>
        /// ビジネスロジック実行の後に発生します。
        /// </summary>
        [Category("030.ビジネスロジック実行")]
        public event EventHandler<BizLogicExecutedEventArgs> Executed
        {
            add
            {
                EventReporter.AddExecutedHandler(value);
            }

            remove
            {
                EventReporter.RemoveExecutedHandler(value);
            }
        }

        /// <summary>
        /// 応答データ反映の前に発生します。
        /// </summary>
        [Category("040.応答データ反映")]
        public event EventHandler<ResponseDataReflectingEventArgs> ReflectingResponse
        {
            add
            {
                EventReporter.AddReflectingResponseHandler(value);
            }

            remove
            {
                EventReporter.RemoveReflectingResponseHandler(value);
            }
        }

        /// <summary>
        /// 応答データ反映の後に発生します。
        /// </summary>
        [Category("040.応答データ反映")]
        public event EventHandler<ResponseDataReflectedEventArgs> ReflectedResponse
        {
            add
            {
                EventReporter.AddReflectedResponseHandler(value);
            }

            remove
            {
                EventReporter.RemoveReflectedResponseHandler(value);
            }
        }

        /// <summary>
        /// イベント処理の完了時に発生します。
        /// </summary>
        [Category("200.イベント処理完了")]
        public event EventHandler<EventProcCompletedEventArgs> Completed
        {
            add
            {
                EventReporter.AddCompletedHandler(value);
            }

            remove
            {
                EventReporter.RemoveCompletedHandler(value);
            }
        }

        /// <summary>
        /// バックグラウンド処理の進捗状況が変化したときに発生します。
        /// </summary>
        [Category("900.進捗状況通知")]
        public event ProgressChangedEventHandler ProgressChanged
        {
            add
            {
                EventReporter.AddProgressChangedHandler(value);
            }

            remove
            {
                EventReporter.RemoveProgressChangedHandler(value);
            }
        }

        /// <summary>
        /// イベントIDを取得または設定する。
        /// </summary>
        [DefaultValue((string)null)]
        [Category("000.基本情報")]
        public string EventId
        {
            get
            {
                // EventId and the other definition properties read and write ProcessInfo directly;
                // the first get or set creates it, so the designer can assign values before any
                // run.
                return ProcessInfo.EventId;
            }

            set
            {
                ProcessInfo.EventId = value;
            }
        }

        /// <summary>
        /// イベント処理名を取得または設定する。
        /// </summary>
        [Editor(
            "Ixlazo.Windows.Forms.Controls.Design.EventProcessNameEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        [DefaultValue((string)null)]
        [Category("000.基本情報")]
        public string EventProcessName
        {
            get
            {
                return ProcessInfo.EventProcessName;
            }

            set
            {
                ProcessInfo.EventProcessName = value;
            }
        }

        /// <summary>
        /// 進行セット名を取得または設定する。
        /// </summary>
        [Category("000.基本情報")]
        [DefaultValue((string)null)]
        [Editor(
            "Ixlazo.Windows.Forms.Controls.Design.ProgressSetNameEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public string ProgressSetName
        {
            get
            {
                return ProcessInfo.ProgressSetName;
            }

            set
            {
                ProcessInfo.ProgressSetName = value;
            }
        }

        /// <summary>
        /// イベント処理中にロックするコントロールの情報を取得または設定する。
        /// </summary>
        [Category("001.補足情報")]
        public LockControlInfo[] LockControls
        {
            get;
            set;
        }

        /// <summary>
        /// 入力値検証の定義情報を取得または設定する。
        /// </summary>
        [Category("010.入力値検証")]
        [Editor(
            "Ixlazo.Windows.Forms.Events.Design.ViewDataValidationInfoEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public ViewDataValidationInfo ViewDataValidation
        {
            get
            {
                return ProcessInfo.ViewDataValidation;
            }

            set
            {
                ProcessInfo.ViewDataValidation = value;
            }
        }

        /// <summary>
        /// 要求データ生成の定義情報を取得または設定する。
        /// </summary>
        [Editor(
            "Ixlazo.Windows.Forms.Events.Design.RequestDataBuildInfoEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        [Category("020.要求データ生成")]
        public RequestDataBuildInfo RequestDataBuild
        {
            get
            {
                return ProcessInfo.RequestDataBuild;
            }

            set
            {
                ProcessInfo.RequestDataBuild = value;
            }
        }

        /// <summary>
        /// ビジネスロジック実行の定義情報を取得または設定する。
        /// </summary>
        [Category("030.ビジネスロジック実行")]
        [Editor(
            "Ixlazo.Windows.Forms.Events.Design.BizLogicExecutionInfoEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public BizLogicExecutionInfo BizLogicExecution
        {
            get
            {
                return ProcessInfo.BizLogicExecution;
            }

            set
            {
                ProcessInfo.BizLogicExecution = value;
            }
        }

        /// <summary>
        /// 応答データ反映の定義情報を取得または設定する。
        /// </summary>
        [Category("040.応答データ反映")]
        [Editor(
            "Ixlazo.Windows.Forms.Events.Design.ResponseDataReflectionInfoEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public ResponseDataReflectionInfo ResponseDataReflection
        {
            get
            {
                return ProcessInfo.ResponseDataReflection;
            }

            set
            {
                ProcessInfo.ResponseDataReflection = value;
            }
        }

        /// <summary>
        /// イベント処理の定義情報を取得する。
        /// 未生成の場合は生成する。
        /// </summary>
        protected EventProcessInfo ProcessInfo
        {
            get
            {
                // Created once by the virtual factory and then kept for the worker's lifetime, so
                // every later context receives this one definition.
                if (_processInfo == null)
                {
                    _processInfo = CreateEventProcessInfo();
                }

                return _processInfo;
            }
        }

        /// <summary>
        /// イベント処理の進行状態管理オブジェクトを取得する。
        /// 未生成の場合は生成する。
        /// </summary>
        protected IEventProcEventReporter EventReporter
        {
            get
            {
                // Same create-on-first-access pattern as ProcessInfo, using CreateEventReporter.
                if (_eventReporter == null)
                {
                    _eventReporter = CreateEventReporter();
                }

                return _eventReporter;
            }
        }

        #endregion
    }
}
