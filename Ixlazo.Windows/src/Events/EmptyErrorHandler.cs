using System;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 未定義時に使われるイベント処理における例外処理を行うための空の実装クラスです。
    /// </summary>
    public class EmptyErrorHandler : IEventProcCompErrorHandler
    {
        /// <summary>
        /// <see cref="EmptyErrorHandler"/>の空のインスタンスを取得する。
        /// </summary>
        public static IEventProcCompErrorHandler Instance
        {
            get
            {
                // One shared, stateless instance, created with the type, so it is never null.
                return _instance;
            }
        }

        /// <summary>
        /// 例外の処理を実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="result">例外発生前のイベント処理結果。</param>
        /// <param name="exception">処理中に発生した例外。</param>
        /// <returns>
        /// 常に false。
        /// </returns>
        /// <remarks>
        /// 本実装では、処理を行いません。
        /// </remarks>
        public bool HandleException(EventProcessContext context, EventProcessResult result, Exception exception)
        {
            // Returns false for every input, including a null context or exception, and changes
            // nothing.
            return false;
        }

        private static readonly IEventProcCompErrorHandler _instance =
            new EmptyErrorHandler();
    }
}
