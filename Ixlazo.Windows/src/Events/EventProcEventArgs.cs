/*
 * Base event arguments carrying the event process context; each stage's argument class shown
 * derives from it and adds its own data.
 */
using System;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理のイベントに渡される引数を提供します。
    /// </summary>
    public class EventProcEventArgs : EventArgs
    {
        /// <summary>
        /// イベント処理のコンテキスト情報を取得する。
        /// </summary>
        public EventProcessContext Context
        {
            get;
            // Private setter, so the context stays fixed once constructed.
            private set;
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        public EventProcEventArgs(EventProcessContext context)
        {
            // Stored without a null check, so a null context is accepted.
            Context = context;
        }
    }
}
