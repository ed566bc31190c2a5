using System;

namespace IXLAZO.Fw.Web {
    /// <summary>
    /// 不正な画面遷移(トークン不一致)時に発行する例外です。
    /// </summary>
    [Serializable]
    public class InvalidTransitionException : Exception {
        /// <summary>
        /// メッセージを指定して例外を生成します。
        /// </summary>
        /// <param name="message">メッセージ。</param>
        public InvalidTransitionException(string message) : base(message) { }
    }
}
