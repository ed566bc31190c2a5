using System;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理完了時のイベントに渡される引数を提供します。
    /// </summary>
    public class EventProcCompletedEventArgs : EventProcEventArgs
    {
        /// <summary>
        /// イベント処理の結果を取得する。
        /// </summary>
        public EventProcessResult Result
        {
            get;
            private set;
        }

        /// <summary>
        /// 処理中に発生した例外を取得する。発生していない場合は null。
        /// </summary>
        public Exception Error
        {
            get;
            private set;
        }

        /// <summary>
        /// イベント処理がキャンセルされたかどうかを取得する。
        /// </summary>
        public bool Cancelled
        {
            get { return Result.Cancelled; }
        }

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="result">イベント処理の結果。</param>
        /// <param name="error">処理中に発生した例外。発生していない場合は null。</param>
        public EventProcCompletedEventArgs(EventProcessContext context, EventProcessResult result, Exception error)
            : base(context)
        {
            Result = result;
            Error = error;
        }
    }
}
