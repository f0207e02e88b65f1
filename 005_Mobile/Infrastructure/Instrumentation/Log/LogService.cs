/*
 * Each ServiceLogger forwards its calls to Write. Write filters by level, renders the event,
 * snapshots the target list and chains a delivery onto the previous one. Deliver shields each
 * target from the failures of the others.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// Makes the loggers of <see cref="LoggerFactory"/> write to the added targets. Events below
    /// the minimum level are dropped; the rest reach the targets in order, on the thread pool.
    /// </summary>
    public sealed class LogService : ILoggerCreationStrategy
    {
        /// <summary>
        /// Evaluated on every write, so attaching a debugger switches to full logging without
        /// rebuilding the service.
        /// </summary>
        private readonly Func<bool> _logsEverything;
        private readonly LogLevel _minLogLevel;
        private readonly object _sync = new object();
        private readonly ITaskFactory _taskFactory;
        private readonly TaskScheduler _scheduler;
        private readonly List<ILogEventsTarget> _targets = new List<ILogEventsTarget>();
        /// <summary>
        /// Tail of the delivery chain. Each write replaces it with a task that starts only after
        /// the previous delivery has finished.
        /// </summary>
        private Task _delivery = Task.CompletedTask;

        public LogService(LogLevel minLogLevel, Func<bool> logsEverything, ITaskFactory taskFactory, TaskScheduler scheduler)
        {
            _minLogLevel = minLogLevel;
            _logsEverything = logsEverything;
            _taskFactory = taskFactory;
            _scheduler = scheduler;
        }

        /// <summary>
        /// A target added later receives only events written after it was added, because each write
        /// snapshots the list.
        /// </summary>
        public void AddTarget(ILogEventsTarget target)
        {
            lock (_sync)
            {
                _targets.Add(target);
            }
        }

        public ILogger GetLoggerWithName(string name)
        {
            return new ServiceLogger(this, name);
        }

        private void Write(string loggerName, LogLevel level, string message, Exception exception)
        {
            // Example: with a minimum of Warning, an Info call is dropped unless logsEverything
            // returns true; Warning and Error always pass.
            if (level < _minLogLevel && !_logsEverything())
            {
                return;
            }

            var renderedEvent = new RenderedLogEvent(new LogEvent(loggerName, level, message, exception, DateTime.Now));
            lock (_sync)
            {
                ILogEventsTarget[] targets = _targets.ToArray();
                // ContinueWith with no options runs after the previous task whether it failed or
                // not. Unwrap makes the chain wait for the whole inner delivery, not just for its
                // start.
                _delivery = _delivery.ContinueWith(
                    _ => _taskFactory.StartNew(() => Deliver(targets, renderedEvent), CancellationToken.None, _scheduler),
                    CancellationToken.None,
                    TaskContinuationOptions.None,
                    _scheduler).Unwrap();
            }
        }

        /// <summary>
        /// A failing target is reported on standard error and skipped, so the remaining targets
        /// still receive the event.
        /// </summary>
        private static bool Deliver(ILogEventsTarget[] targets, RenderedLogEvent renderedEvent)
        {
            foreach (ILogEventsTarget target in targets)
            {
                try
                {
                    target.OnLogEvent(renderedEvent);
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine($"Log target {target.GetType().Name} failed: {exception.Message}");
                }
            }

            return true;
        }

        private sealed class ServiceLogger : ILogger
        {
            private readonly string _name;
            private readonly LogService _service;

            public ServiceLogger(LogService service, string name)
            {
                _service = service;
                _name = name;
            }

            public void Info(string message) => _service.Write(_name, LogLevel.Info, message, null);

            public void InfoException(Exception exception, string message) => _service.Write(_name, LogLevel.Info, message, exception);

            public void Warn(string message) => _service.Write(_name, LogLevel.Warning, message, null);

            public void Warn(Exception exception, string message) => _service.Write(_name, LogLevel.Warning, message, exception);

            public void Error(string message) => _service.Write(_name, LogLevel.Error, message, null);

            public void Error(Exception exception, string message) => _service.Write(_name, LogLevel.Error, message, exception);

            /// <summary>
            /// DevError logs at Error level with a "[dev] " prefix on the message.
            /// </summary>
            public void DevError(string message) => _service.Write(_name, LogLevel.Error, "[dev] " + message, null);
        }
    }
}
