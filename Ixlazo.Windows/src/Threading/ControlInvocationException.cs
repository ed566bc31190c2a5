using System;
using System.Runtime.Serialization;

namespace Ixlazo.Windows.Forms.Threading
{
    /// <summary>
    /// UIスレッドで呼び出した処理が例外を送出したことを表す例外です。
    /// </summary>
    /// <remarks>
    /// <see cref="UIThreadInvoker"/> が、UIスレッドで発生した例外をスレッドの境界を越えて
    /// 呼び出し元へ伝えるときに使用します。
    /// </remarks>
    [Serializable]
    public class ControlInvocationException : Exception
    {
        /// <summary>
        /// メッセージと原因の例外を指定して、<see cref="ControlInvocationException"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外のメッセージ。</param>
        /// <param name="innerException">UIスレッドで発生した例外。</param>
        public ControlInvocationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータから、<see cref="ControlInvocationException"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="info">シリアル化されたオブジェクト データ。</param>
        /// <param name="context">転送元または転送先に関するコンテキスト情報。</param>
        protected ControlInvocationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// UIスレッドで呼び出した処理が送出した元の例外を取得します。
        /// </summary>
        public Exception OriginalInnerException
        {
            get { return this.InnerException; }
        }
    }
}
