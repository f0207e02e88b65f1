namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// A log event with its one-text form: time, level, logger, message and exception.
    /// </summary>
    public sealed class RenderedLogEvent
    {
        public RenderedLogEvent(LogEvent logEvent)
        {
            LogEvent = logEvent;
            FormattedMessage = $"{logEvent.Time:HH:mm:ss.fff} {logEvent.Level} [{logEvent.LoggerName}] {logEvent.Message}"
                               + (logEvent.Exception == null ? string.Empty : "\n" + logEvent.Exception);
        }

        public LogEvent LogEvent { get; }

        public string FormattedMessage { get; }
    }
}
