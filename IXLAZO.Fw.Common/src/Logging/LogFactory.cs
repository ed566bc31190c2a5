/*
 * Gives each class a logger that writes to one shared static TraceSource, so that source's
 * configured switch and listeners govern every logger at once. GetLogger only wraps the class's
 * full name. Every level check and write goes through the shared source, with that name prefixed
 * to the message.
 */
using System;
using System.Diagnostics;

namespace IXLAZO.Fw.Common.Logging {
    /// <summary>
    /// ロガーを生成するファクトリです。
    /// </summary>
    /// <remarks>
    /// ログは <see cref="TraceSource"/> "IXLAZO.Fw" に出力します。出力先とレベルは構成ファイルの
    /// system.diagnostics/sources で指定します(既定は出力なし)。
    /// Trace は Verbose、Debug は Information、Error は Error として出力します。
    /// </remarks>
    public static class LogFactory {
        /// <summary>ログの出力先。</summary>
        private static readonly TraceSource _source = new TraceSource("IXLAZO.Fw");

        /// <summary>
        /// 指定したクラスのロガーを取得します。
        /// </summary>
        /// <param name="type">クラスの型。</param>
        /// <returns>ロガー。</returns>
        public static ILog GetLogger(Type type) {
            // A new lightweight logger is created on each call; its only state is the name.
            return new TraceSourceLog(type.FullName);
        }

        /// <summary>
        /// <see cref="TraceSource"/> に出力するロガーです。
        /// </summary>
        private sealed class TraceSourceLog : ILog {
            /// <summary>ロガー名(クラス名)。</summary>
            private readonly string _name;

            /// <summary>コンストラクタ。</summary>
            /// <param name="name">ロガー名。</param>
            internal TraceSourceLog(string name) {
                _name = name;
            }

            public bool IsTraceEnabled {
                // True only when the configured switch level admits Verbose events, that is,
                // Verbose or All.
                get { return _source.Switch.ShouldTrace(TraceEventType.Verbose); }
            }

            public bool IsDebugEnabled {
                get { return _source.Switch.ShouldTrace(TraceEventType.Information); }
            }

            public bool IsErrorEnabled {
                get { return _source.Switch.ShouldTrace(TraceEventType.Error); }
            }

            public void Trace(object message) {
                _source.TraceEvent(TraceEventType.Verbose, 0, "{0}: {1}", _name, message);
            }

            public void Debug(object message) {
                _source.TraceEvent(TraceEventType.Information, 0, "{0}: {1}", _name, message);
            }

            public void Error(object message, Exception ex) {
                // Renders as "Namespace.Class: message", then a line break, then the exception's
                // string form (its type, message and stack trace).
                _source.TraceEvent(TraceEventType.Error, 0, "{0}: {1}{2}{3}", _name, message, Environment.NewLine, ex);
            }
        }
    }
}
