/*
 * Logger that holds only a name and forwards each call to a logger created from whichever strategy
 * LoggerFactory.Strategy holds at the time of the call. The created logger is cached together with
 * the strategy it came from. It is recreated when the strategy object changes, so loggers made
 * before a strategy is set switch over to it later.
 */
using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Passes each call to the logger of the current <see cref="LoggerFactory"/> strategy.
    /// </summary>
    internal sealed class StrategyLogger : ILogger
    {
        private readonly string _name;
        private ILoggerCreationStrategy _strategy;
        private ILogger _logger;

        public StrategyLogger(string name)
        {
            _name = name;
        }

        private ILogger Current
        {
            get
            {
                ILoggerCreationStrategy strategy = LoggerFactory.Strategy;
                // Strategies are compared by reference, so an equal but distinct strategy object
                // still causes a new logger to be created.
                if (!ReferenceEquals(strategy, _strategy) || _logger == null)
                {
                    _logger = strategy.GetLoggerWithName(_name);
                    _strategy = strategy;
                }

                return _logger;
            }
        }

        public void Info(string message) => Current.Info(message);

        public void InfoException(Exception exception, string message) => Current.InfoException(exception, message);

        public void Warn(string message) => Current.Warn(message);

        public void Warn(Exception exception, string message) => Current.Warn(exception, message);

        public void Error(string message) => Current.Error(message);

        public void Error(Exception exception, string message) => Current.Error(exception, message);

        public void DevError(string message) => Current.DevError(message);
    }
}
