using System;

namespace IXLAZO.Fw.Web {
    /// <summary>
    /// セッションタイムアウト時に発行する例外です。
    /// </summary>
    [Serializable]
    public class SessionTimeoutException : Exception {
        /// <summary>
        /// メッセージを指定して例外を生成します。
        /// </summary>
        /// <param name="message">メッセージ。</param>
        public SessionTimeoutException(string message) : base(message) { }
    }
}
