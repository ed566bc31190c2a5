/*
 * Checks that LogManager.GetLogger with no argument names the logger after the calling class, and
 * that level checks and writes follow the configured TraceSource. RecordingTraceListener stores
 * each traced event as "EventType:message" in a static list, so the test sees exactly what passed
 * the level filter.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Ixlazo.Logging;
using Xunit;

namespace Ixlazo.Tests.Core
{
    /// <summary>
    /// LogManager.GetLogger() through TraceSource; the level and listener for this class are set in App.config.
    /// </summary>
    public class LoggingTests
    {
        [Fact]
        public void LoggerOfTheCallingTypeWritesAtTheConfiguredLevel()
        {
            // Messages is static and survives between tests, so it is emptied before logging.
            RecordingTraceListener.Messages.Clear();

            ILogger logger = LogManager.GetLogger();
            logger.Info("info message");
            logger.Debug("debug message");

            Assert.Equal(typeof(LoggingTests).FullName, logger.Name);
            Assert.True(logger.IsWarnEnabled);
            // The configured level admits Information and Warning but not Debug, so only the Info
            // call is expected to reach the listener.
            Assert.False(logger.IsDebugEnabled);
            Assert.Equal(new[] { "Information:info message" }, RecordingTraceListener.Messages);
        }
    }

    public class RecordingTraceListener : TraceListener
    {
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Records the event type and the text, such as "Information:info message".
        /// </summary>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            Messages.Add(eventType + ":" + message);
        }

        /// <summary>
        /// Write and WriteLine are abstract on TraceListener and must be overridden; here they are
        /// left empty.
        /// </summary>
        public override void Write(string message) { }

        public override void WriteLine(string message) { }
    }
}
