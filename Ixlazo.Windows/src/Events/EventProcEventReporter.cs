/*
 * Holds the add, remove and raise operations for twelve event-processing notifications, all stored
 * in one EventHandlerList supplied by the caller. Each notification has a private static key
 * object. It also has an Add and a Remove method that combine or detach delegates under that key.
 * Its Report method fetches the combined delegate, casts it to the matching handler type and
 * invokes it with the given sender and arguments. Because the keys are static and the list comes
 * from outside, several reporters built on the same list share one set of subscriptions. Handlers
 * run synchronously on the thread that calls Report.
 */
using System;
using System.ComponentModel;
using Ixlazo.Utilities;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理で発生するイベントの発火を行うためのクラスです。
    /// </summary>
    public class EventProcEventReporter : IEventProcEventReporter
    {
        #region 静的フィールド

        /// <summary>
        /// Each key is a distinct object used only for its identity in the EventHandlerList. Being
        /// static, the same twelve keys serve every instance, so two reporters over one list
        /// address the same subscriptions.
        /// </summary>
        private static readonly object StartedEventKey = new object();

        private static readonly object ValidatingEventKey = new object();

        private static readonly object ValidatedEventKey = new object();

        private static readonly object DisplayedValidationResultsEventKey = new object();

        private static readonly object BuildingRequestEventKey = new object();

        private static readonly object BuiltRequestEventKey = new object();

        private static readonly object ExecutingEventKey = new object();

        private static readonly object ExecutedEventKey = new object();

        private static readonly object ReflectingResponseEventKey = new object();

        private static readonly object ReflectedResponseEventKey = new object();

        private static readonly object CompletedEventKey = new object();

        /// <summary>
        /// Paired with ProgressChangedEventHandler rather than the generic EventHandler&lt;T&gt;
        /// that the other keys hold.
        /// </summary>
        private static readonly object ProgressChangedEventKey = new object();

        #endregion

        #region プロパティ

        /// <summary>
        /// イベントリストを取得します。
        /// </summary>
        protected EventHandlerList Events { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。イベントリストを指定して、新しいインスタンスを生成します。
        /// </summary>
        /// <param name="events">イベントリストです。</param>
        public EventProcEventReporter(EventHandlerList events)
        {
            // The list reference is stored as given. Handlers added here land in the caller's
            // EventHandlerList, and anything removed from that list directly is gone here too.
            Events = events;
        }

        #endregion

        #region Reportメソッド

        /// <summary>
        /// 開始要求されたときに発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportStarted(object sender, EventProcEventArgs e)
        {
            // The indexer returns the delegate stored under the key, or null when nothing was
            // added or every handler has been removed. The cast matches the type that
            // AddStartedHandler stores under StartedEventKey.
            EventHandler<EventProcEventArgs> handler =
                (EventHandler<EventProcEventArgs>)Events[StartedEventKey];
            // Skipping the call when the result is null makes reporting with no subscribers a
            // no-op instead of a NullReferenceException.
            if (handler != null)
            {
                // A combined delegate calls each attached handler in the order added. If one
                // throws, the exception reaches the caller of ReportStarted and later handlers are
                // not called.
                handler(sender, e);
            }
        }

        /// <summary>
        /// 入力チェックを開始する直前に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportValidating(object sender, ViewDataValidatingEventArgs e)
        {
            // Same lookup, keyed by ValidatingEventKey and cast to the type AddValidatingHandler
            // stores. The same args object goes to each handler, so changes one handler makes to
            // it are visible to later handlers and to the caller.
            EventHandler<ViewDataValidatingEventArgs> handler =
                (EventHandler<ViewDataValidatingEventArgs>)Events[ValidatingEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 入力チェックを終了した直後に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportValidated(object sender, ViewDataValidatedEventArgs e)
        {
            // Keyed by ValidatedEventKey; does nothing once RemoveValidatedHandler has detached
            // every handler.
            EventHandler<ViewDataValidatedEventArgs> handler =
                (EventHandler<ViewDataValidatedEventArgs>)Events[ValidatedEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 入力チェック結果を表示した直後に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportDisplayedValidationResults(object sender, ViewDataValidationEventArgs e)
        {
            // Reads DisplayedValidationResultsEventKey, whose handlers take
            // ViewDataValidationEventArgs rather than the validating or validated argument types.
            EventHandler<ViewDataValidationEventArgs> handler =
                (EventHandler<ViewDataValidationEventArgs>)Events[DisplayedValidationResultsEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 要求データを構築する直前に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportBuildingRequest(object sender, RequestDataBuildingEventArgs e)
        {
            // Keyed by BuildingRequestEventKey; all handlers have run before this method returns.
            EventHandler<RequestDataBuildingEventArgs> handler =
                (EventHandler<RequestDataBuildingEventArgs>)Events[BuildingRequestEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 要求データを構築した直後に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportBuiltRequest(object sender, RequestDataBuiltEventArgs e)
        {
            // Keyed by BuiltRequestEventKey and paired with AddBuiltRequestHandler and
            // RemoveBuiltRequestHandler.
            EventHandler<RequestDataBuiltEventArgs> handler =
                (EventHandler<RequestDataBuiltEventArgs>)Events[BuiltRequestEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// ビジネスロジックを実行する直前に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportExecuting(object sender, BizLogicExecutingEventArgs e)
        {
            // Keyed by ExecutingEventKey. The delegate is read once into a local, so a handler
            // that removes itself during the call does not change which handlers run this time.
            EventHandler<BizLogicExecutingEventArgs> handler =
                (EventHandler<BizLogicExecutingEventArgs>)Events[ExecutingEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// ビジネスロジックを実行した直後に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportExecuted(object sender, BizLogicExecutedEventArgs e)
        {
            // Keyed by ExecutedEventKey; handlers receive the BizLogicExecutedEventArgs instance
            // the caller built.
            EventHandler<BizLogicExecutedEventArgs> handler =
                (EventHandler<BizLogicExecutedEventArgs>)Events[ExecutedEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 応答データを反映する直前に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportReflectingResponse(object sender, ResponseDataReflectingEventArgs e)
        {
            // Keyed by ReflectingResponseEventKey and paired with AddReflectingResponseHandler.
            EventHandler<ResponseDataReflectingEventArgs> handler =
                (EventHandler<ResponseDataReflectingEventArgs>)Events[ReflectingResponseEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 応答データを反映した直後に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportReflectedResponse(object sender, ResponseDataReflectedEventArgs e)
        {
            // Keyed by ReflectedResponseEventKey; subscriptions made through any reporter sharing
            // this EventHandlerList are invoked here.
            EventHandler<ResponseDataReflectedEventArgs> handler =
                (EventHandler<ResponseDataReflectedEventArgs>)Events[ReflectedResponseEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 完了した時に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportCompleted(object sender, EventProcCompletedEventArgs e)
        {
            // Keyed by CompletedEventKey, whose handlers are
            // EventHandler<EventProcCompletedEventArgs>.
            EventHandler<EventProcCompletedEventArgs> handler =
                (EventHandler<EventProcCompletedEventArgs>)Events[CompletedEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 進捗状態に変化があったときに発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントほかです。</param>
        public void ReportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Unlike the other Report methods, the stored delegate is System.ComponentModel's
            // ProgressChangedEventHandler, matching what AddProgressChangedHandler stores. Casting
            // to EventHandler<ProgressChangedEventArgs> instead would throw InvalidCastException.
            ProgressChangedEventHandler handler =
                (ProgressChangedEventHandler)Events[ProgressChangedEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion

        #region AddHandlerメソッド

        /// <summary>
        /// 開始要求されたときに発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddStartedHandler(EventHandler<EventProcEventArgs> handler)
        {
            // AddHandler combines the new delegate with any already stored under the key, so the
            // same handler added twice is called twice. A null handler adds nothing that would be
            // called.
            Events.AddHandler(StartedEventKey, handler);
        }

        /// <summary>
        /// 入力チェックを開始する直前に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddValidatingHandler(EventHandler<ViewDataValidatingEventArgs> handler)
        {
            // Validating handlers are kept under their own key, apart from Validated ones, so each
            // key holds its own combined delegate.
            Events.AddHandler(ValidatingEventKey, handler);
        }

        /// <summary>
        /// 入力チェックを終了した直後に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddValidatedHandler(EventHandler<ViewDataValidatedEventArgs> handler)
        {
            Events.AddHandler(ValidatedEventKey, handler);
        }

        /// <summary>
        /// 入力チェック結果を表示した直後に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddDisplayedValidationResultsHandler(EventHandler<ViewDataValidationEventArgs> handler)
        {
            Events.AddHandler(DisplayedValidationResultsEventKey, handler);
        }

        /// <summary>
        /// 要求データを構築する直前に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddBuildingRequestHandler(EventHandler<RequestDataBuildingEventArgs> handler)
        {
            Events.AddHandler(BuildingRequestEventKey, handler);
        }

        /// <summary>
        /// 要求データを構築した直後に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddBuiltRequestHandler(EventHandler<RequestDataBuiltEventArgs> handler)
        {
            Events.AddHandler(BuiltRequestEventKey, handler);
        }

        /// <summary>
        /// ビジネスロジックを実行する直前に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddExecutingHandler(EventHandler<BizLogicExecutingEventArgs> handler)
        {
            Events.AddHandler(ExecutingEventKey, handler);
        }

        /// <summary>
        /// ビジネスロジックを実行した直後に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddExecutedHandler(EventHandler<BizLogicExecutedEventArgs> handler)
        {
            Events.AddHandler(ExecutedEventKey, handler);
        }

        /// <summary>
        /// 応答データを反映する直前に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddReflectingResponseHandler(EventHandler<ResponseDataReflectingEventArgs> handler)
        {
            Events.AddHandler(ReflectingResponseEventKey, handler);
        }

        /// <summary>
        /// 応答データを反映した直後に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddReflectedResponseHandler(EventHandler<ResponseDataReflectedEventArgs> handler)
        {
            Events.AddHandler(ReflectedResponseEventKey, handler);
        }

        /// <summary>
        /// 完了した時に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddCompletedHandler(EventHandler<EventProcCompletedEventArgs> handler)
        {
            Events.AddHandler(CompletedEventKey, handler);
        }

        /// <summary>
        /// 進捗状態が変化した時に発火するイベントのイベントハンドラを追加します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void AddProgressChangedHandler(ProgressChangedEventHandler handler)
        {
            // Stores a ProgressChangedEventHandler, the type ReportProgressChanged casts back to.
            Events.AddHandler(ProgressChangedEventKey, handler);
        }

        #endregion

        #region RemoveHandlerメソッド

        /// <summary>
        /// 開始要求されたときに発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveStartedHandler(EventHandler<EventProcEventArgs> handler)
        {
            // RemoveHandler detaches the last matching occurrence of the delegate. Removing a
            // handler that was never added, or from a key with nothing stored, changes nothing.
            Events.RemoveHandler(StartedEventKey, handler);
        }

        /// <summary>
        /// 入力チェックを開始する直前に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveValidatingHandler(EventHandler<ViewDataValidatingEventArgs> handler)
        {
            // Detaches only from ValidatingEventKey; the same delegate added under another key
            // stays there.
            Events.RemoveHandler(ValidatingEventKey, handler);
        }

        /// <summary>
        /// 入力チェックを終了した直後に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveValidatedHandler(EventHandler<ViewDataValidatedEventArgs> handler)
        {
            Events.RemoveHandler(ValidatedEventKey, handler);
        }

        /// <summary>
        /// 入力チェック結果を表示した直後に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveDisplayedValidationResultsHandler(EventHandler<ViewDataValidationEventArgs> handler)
        {
            Events.RemoveHandler(DisplayedValidationResultsEventKey, handler);
        }

        /// <summary>
        /// 要求データを構築する直前に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveBuildingRequestHandler(EventHandler<RequestDataBuildingEventArgs> handler)
        {
            Events.RemoveHandler(BuildingRequestEventKey, handler);
        }

        /// <summary>
        /// 要求データを構築した直後に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveBuiltRequestHandler(EventHandler<RequestDataBuiltEventArgs> handler)
        {
            Events.RemoveHandler(BuiltRequestEventKey, handler);
        }

        /// <summary>
        /// ビジネスロジックを実行する直前に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveExecutingHandler(EventHandler<BizLogicExecutingEventArgs> handler)
        {
            Events.RemoveHandler(ExecutingEventKey, handler);
        }

        /// <summary>
        /// ビジネスロジックを実行した直後に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveExecutedHandler(EventHandler<BizLogicExecutedEventArgs> handler)
        {
            Events.RemoveHandler(ExecutedEventKey, handler);
        }

        /// <summary>
        /// 応答データを反映する直前に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveReflectingResponseHandler(EventHandler<ResponseDataReflectingEventArgs> handler)
        {
            Events.RemoveHandler(ReflectingResponseEventKey, handler);
        }

        /// <summary>
        /// 応答データを反映した直後に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveReflectedResponseHandler(EventHandler<ResponseDataReflectedEventArgs> handler)
        {
            Events.RemoveHandler(ReflectedResponseEventKey, handler);
        }

        /// <summary>
        /// 完了した時に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveCompletedHandler(EventHandler<EventProcCompletedEventArgs> handler)
        {
            Events.RemoveHandler(CompletedEventKey, handler);
        }

        /// <summary>
        /// 進捗状態が変化した時に発火するイベントのイベントハンドラを解除します。
        /// </summary>
        /// <param name="handler">イベントハンドラです。</param>
        public void RemoveProgressChangedHandler(ProgressChangedEventHandler handler)
        {
            // The delegate passed must be equal to the one added, meaning the same target and
            // method, for the removal to take effect.
            Events.RemoveHandler(ProgressChangedEventKey, handler);
        }

        #endregion
    }
}
