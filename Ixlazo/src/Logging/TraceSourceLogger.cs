/*
 * Writes log messages to a TraceSource of the given name. It turns the source's switch level into
 * a LogLevel threshold and turns each message's LogLevel into a TraceEventType. Every enabled
 * check and every write reads the switch again through Level, so a changed switch takes effect on
 * the next call. A message below the threshold returns without being formatted or traced.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Ixlazo.Logging
{
    /// <summary>
    /// <see cref="TraceSource"/> に出力する <see cref="ILogger"/> の実装です。
    /// </summary>
    /// <remarks>
    /// TraceSource のスイッチのレベルを <see cref="LogLevel"/> に対応付けます:
    /// Critical = Fatal, Error = Error, Warning = Warn, Information = Info, Verbose = Debug, All = Trace。
    /// Trace と Debug は <see cref="TraceEventType.Verbose"/>、Fatal は <see cref="TraceEventType.Critical"/> で出力します。
    /// </remarks>
    internal class TraceSourceLogger : ILogger
    {
        /// <summary>
        /// 出力先の TraceSource。
        /// </summary>
        private readonly TraceSource _source;

        /// <summary>
        /// TraceSource の名前を指定して、<see cref="TraceSourceLogger"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">TraceSource の名前。</param>
        public TraceSourceLogger(string name)
        {
            ArgumentChecker.CheckNotNull("name", name);
            // The TraceSource takes its switch and listeners from configuration by this name.
            _source = new TraceSource(name);
        }

        /// <summary>
        /// ロガーの名前を取得します。
        /// </summary>
        public string Name
        {
            get { return _source.Name; }
        }

        /// <summary>
        /// TraceSource のスイッチに設定されたレベルを取得します。
        /// </summary>
        private LogLevel Level
        {
            get
            {
                // The checks run from most verbose to least, because each SourceLevels value
                // includes the bits of the less verbose ones. For example, a switch at Warning
                // lacks some Verbose and Information bits, so the first test it passes is the
                // Warning one and the result is Warn.
                SourceLevels levels = _source.Switch.Level;
                // All is compared by equality first because it contains every Verbose bit, and the
                // mask test below would otherwise report Debug for it.
                if (levels == SourceLevels.All) return LogLevel.Trace;
                if ((levels & SourceLevels.Verbose) == SourceLevels.Verbose) return LogLevel.Debug;
                if ((levels & SourceLevels.Information) == SourceLevels.Information) return LogLevel.Info;
                if ((levels & SourceLevels.Warning) == SourceLevels.Warning) return LogLevel.Warn;
                if ((levels & SourceLevels.Error) == SourceLevels.Error) return LogLevel.Error;
                if ((levels & SourceLevels.Critical) == SourceLevels.Critical) return LogLevel.Fatal;
                // A switch with none of the Critical bits, such as Off, disables every level.
                return LogLevel.Off;
            }
        }

        /// <summary>
        /// A level is enabled when the mapped switch level is at or beyond it in LogLevel order.
        /// With the switch at Information, Info, Warn, Error and Fatal are enabled, while Debug and
        /// Trace are not.
        /// </summary>
        public bool IsTraceEnabled { get { return Level >= LogLevel.Trace; } }
        public bool IsDebugEnabled { get { return Level >= LogLevel.Debug; } }
        public bool IsInfoEnabled { get { return Level >= LogLevel.Info; } }
        public bool IsWarnEnabled { get { return Level >= LogLevel.Warn; } }
        public bool IsErrorEnabled { get { return Level >= LogLevel.Error; } }
        public bool IsFatalEnabled { get { return Level >= LogLevel.Fatal; } }

        public void Trace(object message) { Write(LogLevel.Trace, message, null); }
        public void Trace(object message, Exception ex) { Write(LogLevel.Trace, message, ex); }
        public void TraceFormat(string format, params object[] arguments) { WriteFormat(LogLevel.Trace, format, arguments); }

        public void Debug(object message) { Write(LogLevel.Debug, message, null); }
        public void Debug(object message, Exception ex) { Write(LogLevel.Debug, message, ex); }
        public void DebugFormat(string format, params object[] arguments) { WriteFormat(LogLevel.Debug, format, arguments); }

        public void Info(object message) { Write(LogLevel.Info, message, null); }
        public void Info(object message, Exception ex) { Write(LogLevel.Info, message, ex); }
        public void InfoFormat(string format, params object[] arguments) { WriteFormat(LogLevel.Info, format, arguments); }

        public void Warn(object message) { Write(LogLevel.Warn, message, null); }
        public void Warn(object message, Exception ex) { Write(LogLevel.Warn, message, ex); }
        public void WarnFormat(string format, params object[] arguments) { WriteFormat(LogLevel.Warn, format, arguments); }

        public void Error(object message) { Write(LogLevel.Error, message, null); }
        public void Error(object message, Exception ex) { Write(LogLevel.Error, message, ex); }
        public void ErrorFormat(string format, params object[] arguments) { WriteFormat(LogLevel.Error, format, arguments); }

        public void Fatal(object message) { Write(LogLevel.Fatal, message, null); }
        public void Fatal(object message, Exception ex) { Write(LogLevel.Fatal, message, ex); }
        public void FatalFormat(string format, params object[] arguments) { WriteFormat(LogLevel.Fatal, format, arguments); }

        /// <summary>
        /// 書式を指定してログを出力します。
        /// </summary>
        private void WriteFormat(LogLevel level, string format, object[] arguments)
        {
            // The level is tested before string.Format, so a disabled message costs no formatting;
            // Write then tests it once more.
            if (Level >= level)
            {
                // Formatting uses the current culture, so numbers and dates in the arguments
                // follow the user's regional format.
                Write(level, string.Format(CultureInfo.CurrentCulture, format, arguments), null);
            }
        }

        /// <summary>
        /// レベルが有効な場合にログを出力します。例外はメッセージの次の行に出力します。
        /// </summary>
        private void Write(LogLevel level, object message, Exception ex)
        {
            if (Level < level)
            {
                return;
            }
            // Without an exception, a null message becomes an empty string through
            // Convert.ToString. With one, the exception's ToString text, including its stack
            // trace, follows on the next line.
            string text = ex == null ? Convert.ToString(message) : message + Environment.NewLine + ex;
            // The event id is always 0; only the event type carries the level.
            _source.TraceEvent(ToEventType(level), 0, text);
        }

        /// <summary>
        /// <see cref="LogLevel"/> を <see cref="TraceEventType"/> に変換します。
        /// </summary>
        private static TraceEventType ToEventType(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Fatal: return TraceEventType.Critical;
                case LogLevel.Error: return TraceEventType.Error;
                case LogLevel.Warn: return TraceEventType.Warning;
                case LogLevel.Info: return TraceEventType.Information;
                // Trace and Debug both fall here and become Verbose, so listeners cannot tell them
                // apart by event type.
                default: return TraceEventType.Verbose;
            }
        }
    }
}
