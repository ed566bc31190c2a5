/*
 * Drives one event run through components resolved from the context's container: start and form
 * lock, view data validation, request building, business logic, response reflection, then
 * completion. Every step except the business logic call is marshalled onto the target form's UI
 * thread. Each step sets the run state and progress before raising its events, and handlers may
 * replace the request or response passed on. Failures from any step are caught once in Execute and
 * recorded on the result. They are then given to the error handler in a completion block that runs
 * on success and failure alike and unlocks the form if it was locked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixlazo.ExceptionHandling;
using Ixlazo.Threading;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Threading;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理の標準の実装クラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// 開始、フォームのロック、入力値検証、要求データ生成、ビジネスロジック実行、応答データ反映、
    /// 完了の順に、コンテナに登録されたイベント処理コンポーネントを呼び出し、
    /// 各段階の前後でイベントを発生させます。
    /// </para>
    /// <para>
    /// ビジネスロジックは画面スレッド以外のスレッドで、それ以外の段階とイベントは
    /// <see cref="EventProcessContext.TargetForm"/>の画面スレッドで実行されます。
    /// ビジネスロジック実行中のキャンセル要求は、ビジネスロジックの終了後に
    /// <see cref="EventProcCancelException"/>として処理されます。
    /// </para>
    /// <para>
    /// インスタンスは状態を持たないため、複数のイベント処理で共有できます。
    /// </para>
    /// </remarks>
    public class EventProcess : IEventProcess
    {
        /// <summary>
        /// イベント処理を実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">イベント処理の対象となるビュー データ。</param>
        /// <returns>イベント処理の結果。</returns>
        /// <exception cref="ArgumentNullException">
        /// <para><paramref name="context"/>が null 参照です。</para>
        /// <para><paramref name="context" />の
        /// <see cref="EventProcessContext.TargetForm"/>プロパティまたは
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照です。</para>
        /// </exception>
        /// <exception cref="Exception">
        /// エラー処理(<see cref="IEventProcCompErrorHandler"/>)が処理しなかった例外。
        /// </exception>
        public virtual EventProcessResult Execute(EventProcessContext context, object viewData)
        {
            // Only these three are checked. Container, ProgressManager and EventReporter on the
            // context are used directly, so the caller must have set them.
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);

            // These assignments replace any earlier UI and cancelable contexts, giving this run
            // its own cancellation state.
            context.Process = this;
            context.UIContext = new UIInvocationContext { TargetForm = context.TargetForm };
            context.CancelableContext = new CancelableInvocationContext();

            // The progress set is chosen by the process info's set name, and its members are read
            // by every step below.
            EventProcProgressInfo progressSet = EventProcessManager.GetManager(context.Container)
                .ProgressInfoManager.GetProgressSet(context.ProcessInfo.ProgressSetName);
            // The progress manager belongs to this context only, so the handler is not removed.
            context.ProgressManager.ProgressChanged += (sender, e) => InvokeOnUIThread(
                context, new MethodInvoker(() => ReportProgressChanged(context, e)));

            // The result collects what each step produced, so a handled failure still returns
            // whatever earlier steps filled in.
            EventProcessResult result = new EventProcessResult();
            Exception error = null;
            // This flag is set only after LockForm returns, so a failure in the start handler or
            // start events leaves the form unlocked and the completion block skips UnlockForm.
            bool locked = false;
            // This starts true, so a run without error returns normally; it becomes false only
            // when the error handler declines the exception.
            bool handled = true;

            // The contexts are found by the call handlers of the business logic
            // (e.g. CancelableCallHandler) through InvocationScope.Current.
            using (InvocationScope scope = new InvocationScope())
            {
                // All three contexts are registered before any step runs, and the scope is
                // disposed only after the completion block has finished.
                scope.SetupContext(context);
                scope.SetupContext(context.UIContext);
                scope.SetupContext(context.CancelableContext);

                try
                {
                    InvokeOnUIThread(context, new MethodInvoker(() =>
                    {
                        // The start handler, started event and start progress all run before the
                        // lock, on the UI thread.
                        context.RunState = EventProcRunState.Started;
                        Resolve<IEventProcCompStartHandler>(context).HandleStart(context);
                        context.EventReporter.ReportStarted(this, new EventProcEventArgs(context));
                        context.ProgressManager.SetProgress(progressSet.Start);
                        Resolve<IEventProcCompFormLocker>(context).LockForm(context);
                        locked = true;
                    }));

                    // Invalid view data ends the run here, before a request is built.
                    if (ValidateViewData(context, progressSet, viewData, result))
                    {
                        // Each step receives what the previous one returned after event handlers
                        // ran, so a handler that replaces the request or response changes what
                        // later steps get.
                        result.RequestData = BuildRequestData(context, progressSet, viewData);
                        result.ResponseData = ExecuteBizLogic(context, progressSet, result.RequestData);
                        result.ResponseData = ReflectResponseData(context, progressSet, result.ResponseData, viewData);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is kept locally for the error handler and on the result for
                    // the caller.
                    error = ex;
                    result.Error = ex;
                    // A cancellation, even one wrapped by the UI-thread invoker, marks the result
                    // as cancelled; the error is still recorded and still reaches the error
                    // handler.
                    result.Cancelled = IsCancelException(ex);
                }

                // Completion sits outside the try, so it runs after success, invalid input and
                // caught failures alike.
                InvokeOnUIThread(context, new MethodInvoker(() =>
                {
                    context.RunState = EventProcRunState.Completing;
                    if (locked)
                    {
                        // Unlocking comes first, so the error and completion handlers run with the
                        // form already unlocked.
                        Resolve<IEventProcCompFormLocker>(context).UnlockForm(context);
                    }
                    if (error != null)
                    {
                        // The handler's return decides whether Execute returns the result or
                        // rethrows below; cancellations pass through here as well.
                        handled = Resolve<IEventProcCompErrorHandler>(context).HandleException(context, result, error);
                    }
                    context.ProgressManager.SetProgress(progressSet.Completion);
                    Resolve<IEventProcCompCompletionHandler>(context).HandleCompletion(context, result, error);
                    context.EventReporter.ReportCompleted(this, new EventProcCompletedEventArgs(context, result, error));
                    // Completed is set last, so handlers of the completed event still see
                    // Completing.
                    context.RunState = EventProcRunState.Completed;
                }));
            }

            // エラー処理で処理されなかった例外は、呼び出し元に送出する
            if (!handled)
            {
                // The stack trace is saved because throw error would otherwise restart it at this
                // line.
                ExceptionUtility.SaveStackTrace(error);
                throw error;
            }

            return result;
        }

        /// <summary>
        /// 画面スレッドで入力値検証を行う。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="progressSet">進捗情報セット。</param>
        /// <param name="viewData">ビュー データ。</param>
        /// <param name="result">検証結果を設定するイベント処理の結果。</param>
        /// <returns>検証を通過した場合は true。</returns>
        protected virtual bool ValidateViewData(
            EventProcessContext context, EventProcProgressInfo progressSet, object viewData, EventProcessResult result)
        {
            // The cast unboxes the bool that the Func<bool> returned through the UI-thread
            // invoker.
            return (bool)InvokeOnUIThread(context, new Func<bool>(() =>
            {
                context.RunState = EventProcRunState.Validating;
                context.ProgressManager.SetProgress(progressSet.ViewDataValidation);
                context.EventReporter.ReportValidating(this, new ViewDataValidatingEventArgs(context, viewData));

                IEventProcCompViewDataValidator validator = Resolve<IEventProcCompViewDataValidator>(context);
                // Validated handlers may overrule the validator through IsValid.
                ViewDataValidatedEventArgs validated = new ViewDataValidatedEventArgs(
                    context, viewData, validator.ValidateViewData(context, viewData));
                context.EventReporter.ReportValidated(this, validated);

                // The result records the decision made after the validated handlers, so a handler
                // can turn valid data invalid or the reverse.
                result.IsValid = validated.IsValid;
                if (!result.IsValid)
                {
                    // Errors are fetched and displayed only on failure, and the display event
                    // receives the same list that is stored on the result.
                    result.ValidationErrors = validator.GetValidationErrors(context, viewData);
                    validator.DisplayValidationResults(context, viewData);
                    context.EventReporter.ReportDisplayedValidationResults(
                        this, new ViewDataValidationEventArgs(context, viewData, result.ValidationErrors));
                }

                return result.IsValid;
            }));
        }

        /// <summary>
        /// 画面スレッドで要求データを生成する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="progressSet">進捗情報セット。</param>
        /// <param name="viewData">ビュー データ。</param>
        /// <returns><see cref="Ixlazo.Windows.Forms.Controls.EventProcessWorker.BuiltRequest"/>のハンドラを経た要求データ。</returns>
        protected virtual object BuildRequestData(
            EventProcessContext context, EventProcProgressInfo progressSet, object viewData)
        {
            return InvokeOnUIThread(context, new Func<object>(() =>
            {
                context.RunState = EventProcRunState.BuildingRequest;
                context.ProgressManager.SetProgress(progressSet.RequestDataBuild);
                context.EventReporter.ReportBuildingRequest(this, new RequestDataBuildingEventArgs(context, viewData));

                // The builder's output is placed into the built-event args, so ReportBuiltRequest
                // handlers can replace it before it is returned.
                RequestDataBuiltEventArgs built = new RequestDataBuiltEventArgs(context, viewData);
                built.RequestData = Resolve<IEventProcCompRequestDataBuilder>(context).BuildRequestData(context, viewData);
                context.EventReporter.ReportBuiltRequest(this, built);

                return built.RequestData;
            }));
        }

        /// <summary>
        /// 画面スレッド以外のスレッドでビジネスロジックを実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="progressSet">進捗情報セット。</param>
        /// <param name="requestData">要求データ。</param>
        /// <returns><see cref="Ixlazo.Windows.Forms.Controls.EventProcessWorker.Executed"/>のハンドラを経た応答データ。</returns>
        /// <exception cref="EventProcCancelException">キャンセル要求された場合。</exception>
        protected virtual object ExecuteBizLogic(
            EventProcessContext context, EventProcProgressInfo progressSet, object requestData)
        {
            // The executing event runs on the UI thread and may swap the request; its final value
            // is what the business logic receives.
            object request = InvokeOnUIThread(context, new Func<object>(() =>
            {
                context.RunState = EventProcRunState.Executing;
                context.ProgressManager.SetProgress(progressSet.BizLogicExecution);
                BizLogicExecutingEventArgs executing = new BizLogicExecutingEventArgs(context, requestData);
                context.EventReporter.ReportExecuting(this, executing);
                return executing.RequestData;
            }));

            // A cancel requested up to this point stops the run before the business logic starts.
            if (context.CancellationPending)
            {
                throw new EventProcCancelException();
            }

            // InvocationHelper carries the current scope (and so the cancelable context) over to
            // the worker thread, and EndInvoke rethrows what the business logic threw.
            IEventProcCompBizLogicExecuter executer = Resolve<IEventProcCompBizLogicExecuter>(context);
            // The executer method is bound to a typed delegate so that InvocationHelper can invoke
            // it with the context and request as an argument array.
            Func<EventProcessContext, object, object> execute = executer.ExecuteBizLogic;
            IAsyncResult asyncResult = InvocationHelper.BeginInvoke(
                execute, new object[] { context, request }, null, null);
            // This waits for the business logic to finish on its worker thread before going on.
            object response = InvocationHelper.EndInvoke(asyncResult);

            // From here on the run cannot be cancelled; a cancel that came first wins.
            if (!context.PreventCancel())
            {
                // When a cancel was accepted while the logic ran, its response is dropped and
                // never reaches the executed event.
                throw new EventProcCancelException();
            }

            // The executed event sees both the request actually sent and the raw response, and its
            // handlers may replace the response that is returned.
            return InvokeOnUIThread(context, new Func<object>(() =>
            {
                BizLogicExecutedEventArgs executed = new BizLogicExecutedEventArgs(context, request, response);
                context.EventReporter.ReportExecuted(this, executed);
                return executed.ResponseData;
            }));
        }

        /// <summary>
        /// 画面スレッドで応答データをビュー データに反映する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="progressSet">進捗情報セット。</param>
        /// <param name="responseData">応答データ。</param>
        /// <param name="viewData">ビュー データ。</param>
        /// <returns>反映した応答データ。</returns>
        protected virtual object ReflectResponseData(
            EventProcessContext context, EventProcProgressInfo progressSet, object responseData, object viewData)
        {
            return InvokeOnUIThread(context, new Func<object>(() =>
            {
                context.RunState = EventProcRunState.ReflectingResponse;
                context.ProgressManager.SetProgress(progressSet.ResponseDataReflection);
                // Reflecting handlers may swap the response; the reflector, the reflected event
                // and the return value then all use the swapped value.
                ResponseDataReflectingEventArgs reflecting =
                    new ResponseDataReflectingEventArgs(context, responseData, viewData);
                context.EventReporter.ReportReflectingResponse(this, reflecting);

                Resolve<IEventProcCompResponseDataReflector>(context)
                    .ReflectResponseData(context, reflecting.ResponseData, viewData);
                context.EventReporter.ReportReflectedResponse(
                    this, new ResponseDataReflectedEventArgs(context, reflecting.ResponseData, viewData));

                return reflecting.ResponseData;
            }));
        }

        /// <summary>
        /// 進捗状況の変化を、イベントと進捗状況コンポーネントに通知する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="eventArgs">進捗状況の変化に関する情報。</param>
        protected virtual void ReportProgressChanged(EventProcessContext context, ProgressChangedEventArgs eventArgs)
        {
            // This is reached through the ProgressChanged subscription made in Execute, which
            // marshals it to the UI thread first.
            context.EventReporter.ReportProgressChanged(this, eventArgs);
            Resolve<IEventProcCompProgressChangedHandler>(context).HandleProgressChanged(context, eventArgs);
        }

        /// <summary>
        /// 例外がキャンセルを表すかどうかを判定する。
        /// </summary>
        /// <param name="exception">発生した例外。</param>
        /// <returns>キャンセルを表す場合は true。</returns>
        protected static bool IsCancelException(Exception exception)
        {
            // UI-thread calls can wrap a step's exception in ControlInvocationException. For
            // example, an EventProcCancelException thrown inside a UI step arrives wrapped, is
            // unwrapped here one level, and so tests as a cancellation.
            ControlInvocationException invocationException = exception as ControlInvocationException;
            if (invocationException != null && invocationException.OriginalInnerException != null)
            {
                exception = invocationException.OriginalInnerException;
            }

            // The is operator also accepts subclasses of either cancel type.
            return exception is EventProcCancelException || exception is InvocationCancelException;
        }

        /// <summary>
        /// コンテキストのコンテナからイベント処理コンポーネントを取得する。
        /// </summary>
        /// <typeparam name="T">イベント処理コンポーネントの型。</typeparam>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>イベント処理コンポーネント。</returns>
        protected static T Resolve<T>(EventProcessContext context)
        {
            // Components are resolved on each call, not cached, so the container's registration
            // decides whether two calls, such as lock and unlock, get the same instance.
            return UnityContainerUtility.Resolve<T>(context.Container);
        }

        /// <summary>
        /// 対象フォームの画面スレッドでデリゲートを実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="method">実行するデリゲート。</param>
        /// <returns>デリゲートの戻り値。</returns>
        protected static object InvokeOnUIThread(EventProcessContext context, Delegate method)
        {
            // Every UI step goes through this helper with the form from the context; the returned
            // object is whatever the invoker hands back from the delegate.
            return UIThreadInvoker.Invoke(context.TargetForm, method);
        }
    }
}
