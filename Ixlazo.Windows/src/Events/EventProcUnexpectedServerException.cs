/*
 * Exception for an unexpected server failure that carries the server's error list beside the
 * message.
 */
using System;
using System.Collections.Generic;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// サーバサイドで予期しないエラーが発生したことを表す例外です。
    /// </summary>
    public class EventProcUnexpectedServerException : Exception
    {
        /// <summary>
        /// メッセージとサーバから返却されたエラー情報を指定して、インスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外のメッセージ。</param>
        /// <param name="errors">サーバから返却されたエラー情報。</param>
        public EventProcUnexpectedServerException(string message, IList<ErrorInfo> errors)
            : base(message)
        {
            // The list reference is stored as given, including null, so later changes to the
            // caller's list show through Errors.
            this.Errors = errors;
        }

        /// <summary>
        /// サーバから返却されたエラー情報を取得します。
        /// </summary>
        public IList<ErrorInfo> Errors { get; private set; }
    }
}
