/*
 * Raises the two screen-forwarding events, forward form loading and forward form closed, and adds
 * or removes their handlers. The handlers are kept in an EventHandlerList supplied to the
 * constructor. Each event has its own private static key object, so both events share one list
 * without mixing. The Add and Remove methods combine or detach delegates under a key. The Report
 * methods look up the combined delegate for their key and invoke it with the given sender and
 * arguments.
 */
using System;
using System.ComponentModel;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 画面遷移で発生するイベントの発火を行うためのクラスです。
    /// </summary>
    public class FormForwardEventReporter : IFormForwardEventReporter
    {
        /// <summary>
        /// EventHandlerList compares keys by reference, so a new object gives a key no other code
        /// can reproduce. Because the field is static, every instance uses the same key in whatever
        /// list it is given.
        /// </summary>
        private static readonly object ForwardFormLoadingEventKey = new object();

        private static readonly object ForwardFormClosedEventKey = new object();

        /// <summary>
        /// イベントリストを指定して、新しいインスタンスを生成します。
        /// </summary>
        /// <param name="events">イベントリストです。</param>
        public FormForwardEventReporter(EventHandlerList events)
        {
            // A null list is refused here, because every other member uses Events without checking
            // it.
            ArgumentChecker.CheckNotNull("events", events);

            Events = events;
        }

        /// <summary>
        /// イベントリストを取得します。
        /// </summary>
        protected EventHandlerList Events { get; private set; }

        /// <summary>
        /// 遷移先のフォームを表示する直前に発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントデータです。</param>
        public void ReportForwardFormLoading(object sender, ForwardFormLoadingEventArgs e)
        {
            // The cast matches the delegate type stored by AddForwardFormLoadingHandler. The
            // lookup returns null when no handler was added or all of them were removed.
            EventHandler<ForwardFormLoadingEventArgs> handler =
                (EventHandler<ForwardFormLoadingEventArgs>)Events[ForwardFormLoadingEventKey];
            if (handler != null)
            {
                // The combined handlers run in the order they were added, on the caller's thread.
                // An exception from one handler stops the rest and passes up to the caller.
                handler(sender, e);
            }
        }

        /// <summary>
        /// 遷移先のフォームが閉じたときに発火されるイベントを発火します。
        /// </summary>
        /// <param name="sender">メッセージを発信したオブジェクトです。</param>
        /// <param name="e">イベントデータです。</param>
        public void ReportForwardFormClosed(object sender, ForwardFormClosedEventArgs e)
        {
            EventHandler<ForwardFormClosedEventArgs> handler =
                (EventHandler<ForwardFormClosedEventArgs>)Events[ForwardFormClosedEventKey];
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// 遷移先のフォームを表示する直前に発火されるイベントのハンドラを追加します。
        /// </summary>
        /// <param name="handler">ハンドラです。</param>
        public void AddForwardFormLoadingHandler(EventHandler<ForwardFormLoadingEventArgs> handler)
        {
            // Adding the same handler twice makes it run twice. Each Remove call detaches one
            // copy.
            Events.AddHandler(ForwardFormLoadingEventKey, handler);
        }

        /// <summary>
        /// 遷移先のフォームを表示する直前に発火されるイベントのハンドラを削除します。
        /// </summary>
        /// <param name="handler">ハンドラです。</param>
        public void RemoveForwardFormLoadingHandler(EventHandler<ForwardFormLoadingEventArgs> handler)
        {
            Events.RemoveHandler(ForwardFormLoadingEventKey, handler);
        }

        /// <summary>
        /// 遷移先のフォームが閉じたときに発火されるイベントのハンドラを追加します。
        /// </summary>
        /// <param name="handler">ハンドラです。</param>
        public void AddForwardFormClosedHandler(EventHandler<ForwardFormClosedEventArgs> handler)
        {
            Events.AddHandler(ForwardFormClosedEventKey, handler);
        }

        /// <summary>
        /// 遷移先のフォームが閉じたときに発火されるイベントのハンドラを削除します。
        /// </summary>
        /// <param name="handler">ハンドラです。</param>
        public void RemoveForwardFormClosedHandler(EventHandler<ForwardFormClosedEventArgs> handler)
        {
            Events.RemoveHandler(ForwardFormClosedEventKey, handler);
        }
    }
}
