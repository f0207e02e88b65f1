using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Hands out named loggers. They follow the strategy set last, so loggers kept in static fields
    /// before start-up chose the strategy still write where the app wants.
    /// </summary>
    public static class LoggerFactory
    {
        private static volatile ILoggerCreationStrategy _strategy = new ConsoleLoggerCreationStrategy();

        internal static ILoggerCreationStrategy Strategy => _strategy;

        /// <summary>A logger named <paramref name="className"/>, or after the calling file when no name is given.</summary>
        public static ILogger GetClassLogger(string className = null, [CallerFilePath] string callerFilePath = "")
        {
            string name = className ?? Path.GetFileNameWithoutExtension(callerFilePath.Replace('\\', '/'));
            return new StrategyLogger(name);
        }

        public static void SetLoggerCreationStrategy(ILoggerCreationStrategy strategy)
        {
            _strategy = strategy ?? throw new ArgumentNullException(nameof(strategy));
        }
    }
}
