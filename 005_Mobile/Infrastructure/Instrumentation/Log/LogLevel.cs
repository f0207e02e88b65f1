/*
 * Declaration order matters: LogService filters with level < minimum, so Info < Warning < Error.
 */
namespace Mobile.Infrastructure.Instrumentation.Log
{
    public enum LogLevel
    {
        Info,
        Warning,
        Error
    }
}
