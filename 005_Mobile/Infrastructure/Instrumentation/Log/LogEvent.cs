/*
 * Immutable record of one log call: logger name, level, message, optional exception and time.
 */
using System;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public sealed class LogEvent
    {
        public LogEvent(string loggerName, LogLevel level, string message, Exception exception, DateTime time)
        {
            LoggerName = loggerName;
            Level = level;
            Message = message;
            Exception = exception;
            // LogService stamps this with local DateTime.Now at write time, not at delivery time.
            Time = time;
        }

        public string LoggerName { get; }

        public LogLevel Level { get; }

        public string Message { get; }

        public Exception Exception { get; }

        public DateTime Time { get; }
    }
}
