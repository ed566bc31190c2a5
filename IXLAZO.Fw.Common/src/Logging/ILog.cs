using System;

namespace IXLAZO.Fw.Common.Logging {
    /// <summary>
    /// クラスごとのログ出力機能を定義します。
    /// </summary>
    /// <remarks>
    /// 呼出元はメッセージを組み立てる前に Is...Enabled でレベルを確認します。
    /// </remarks>
    public interface ILog {
        /// <summary>トレースログが有効かどうかを取得します。</summary>
        bool IsTraceEnabled { get; }
        /// <summary>デバッグログが有効かどうかを取得します。</summary>
        bool IsDebugEnabled { get; }
        /// <summary>エラーログが有効かどうかを取得します。</summary>
        bool IsErrorEnabled { get; }

        /// <summary>トレースログを出力します。</summary>
        /// <param name="message">メッセージ。</param>
        void Trace(object message);

        /// <summary>デバッグログを出力します。</summary>
        /// <param name="message">メッセージ。</param>
        void Debug(object message);

        /// <summary>エラーログを出力します。</summary>
        /// <param name="message">メッセージ。</param>
        /// <param name="ex">例外。</param>
        void Error(object message, Exception ex);
    }
}
