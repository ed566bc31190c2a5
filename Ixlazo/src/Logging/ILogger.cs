/*
 * Declares a named logger with six levels, from trace to fatal. Each level has an enabled check
 * and three write methods: a plain message, a message with an exception, and a format string with
 * arguments.
 */
using System;
namespace Ixlazo.Logging
{
    public interface ILogger
    {
        string Name { get; }

        bool IsTraceEnabled { get; }
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }

        /// <summary>
        /// The message is typed as object, so any value can be passed, not only a string.
        /// </summary>
        void Trace(object message);
        void Trace(object message, Exception ex);
        /// <summary>
        /// The arguments are a params array, so callers can list them directly after the format
        /// string.
        /// </summary>
        void TraceFormat(string format, params object[] arguments);

        void Debug(object message);
        void Debug(object message, Exception ex);
        void DebugFormat(string format, params object[] arguments);

        void Info(object message);
        void Info(object message, Exception ex);
        void InfoFormat(string format, params object[] arguments);

        void Warn(object message);
        void Warn(object message, Exception ex);
        void WarnFormat(string format, params object[] arguments);

        void Error(object message);
        void Error(object message, Exception ex);
        void ErrorFormat(string format, params object[] arguments);

        void Fatal(object message);
        void Fatal(object message, Exception ex);
        void FatalFormat(string format, params object[] arguments);
    }
}
