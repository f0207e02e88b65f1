namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    public static class LoggerExtensions
    {
        /// <summary>Logs an info message composed from a format and its arguments.</summary>
        public static void Info(this ILogger logger, string format, params object[] args)
        {
            logger.Info(string.Format(format, args));
        }
    }
}
