/*
 * A do-nothing progress handler used when none is defined: every caller of Instance gets the same
 * shared object, and HandleProgressChanged ignores both arguments.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 未定義時に使われるイベント処理における
    /// バックグラウンド処理の進捗状況をアプリケーションに通知するための
    /// 空の実装クラスです。
    /// </summary>
    public class EmptyProgressChangedHandler : IEventProcCompProgressChangedHandler
    {
        /// <summary>
        /// <see cref="EmptyProgressChangedHandler"/>の空のインスタンスを取得する。
        /// </summary>
        public static IEventProcCompProgressChangedHandler Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// BackgroundWorkerのバックグラウンド処理の進捗の変更を示します。
        /// </summary>
        /// <param name="context">イベント処理の進行状態と結果。</param>
        /// <param name="eventArgs">バックグラウンド作業の進捗の変更に関する情報。</param>
        /// <remarks>
        /// 本実装では、処理を行いません。
        /// </remarks>
        public void HandleProgressChanged(EventProcessContext context, ProgressChangedEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Initialized once together with the type, so Instance never returns null and needs no
        /// locking.
        /// </summary>
        private static readonly IEventProcCompProgressChangedHandler _instance =
            new EmptyProgressChangedHandler();
    }
}
