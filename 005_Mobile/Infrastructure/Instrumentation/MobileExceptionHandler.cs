/*
 * Initialize subscribes Handle to the app-wide exception service. Handle logs ignorable exceptions
 * as warnings and drops them. Every other exception goes through a fixed sequence: an error log
 * with an id, extra platform logging, crash reporting, then OnHandleFinished. Each step is a
 * virtual hook, so a platform can change one step without reordering the rest.
 */
using System;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// Logs an unhandled exception under a short id, lets the platform report it to its crash
    /// systems, then lets the platform end the session; cancellations are ignored.
    /// </summary>
    public abstract class MobileExceptionHandler : IMobileExceptionHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileExceptionHandler));

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentDomainUnhandledExceptionService _currentDomainUnhandledExceptionService;

        protected MobileExceptionHandler(ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService,
                                         IBuildConfiguration buildConfiguration)
        {
            _currentDomainUnhandledExceptionService = currentDomainUnhandledExceptionService;
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Overrides must call this base, or Handle never receives exceptions from the service.
        /// </summary>
        public virtual void Initialize()
        {
            _currentDomainUnhandledExceptionService.UnhandledException += Handle;
        }

        public void Handle(Exception exception)
        {
            // Ignorable exceptions return here, so OnHandleFinished never runs for them.
            if (IsExceptionIgnorable(exception))
            {
                _logger.Warn(exception, "Ignored unhandled exception");
                return;
            }

            // The first 8 of the 32 hex digits of a new GUID. The same id goes into the error log
            // and the crash report, so the two can be matched.
            string exceptionId = Guid.NewGuid().ToString("N").Substring(0, 8);
            _logger.Error(exception, $"Unhandled exception {exceptionId} in {_buildConfiguration.Version} ({_buildConfiguration.RevisionNumber})");
            ExtraLogIfExceptionIsPlatformSpecific(exception);
            ReportExceptionToOtherCrashSystems(exceptionId, exception);
            OnHandleFinished();
        }

        protected virtual bool IsExceptionIgnorable(Exception exception)
        {
            // Also covers TaskCanceledException, which derives from OperationCanceledException.
            return exception is OperationCanceledException;
        }

        protected virtual void ExtraLogIfExceptionIsPlatformSpecific(Exception exception)
        {
            if (exception is AggregateException aggregateException)
            {
                // Flatten lifts nested aggregates, so every leaf exception gets its own log line.
                foreach (Exception inner in aggregateException.Flatten().InnerExceptions)
                {
                    _logger.Error(inner, "Inner exception");
                }
            }
        }

        protected virtual void ReportExceptionToOtherCrashSystems(string exceptionId, Exception exception)
        {
            _logger.Info($"Report crash {exceptionId}: {exception.GetType().Name}");
        }

        /// <summary>Runs after the exception was logged and reported.</summary>
        protected abstract void OnHandleFinished();
    }
}
