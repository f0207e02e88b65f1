/*
 * Fixes the minimum console log level at Info.
 */
namespace Mobile.Infrastructure.Instrumentation.Log
{
    public static class ConsoleLogTargetSettings
    {
        public static LogLevel MinLogLevel => LogLevel.Info;
    }
}
