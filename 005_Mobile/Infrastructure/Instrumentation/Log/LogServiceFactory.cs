/*
 * Abstract builder of LogService. Create supplies the level filter, a debugger check evaluated on
 * each write, the shared task factory and the thread-pool scheduler, then adds the targets.
 * Subclasses provide the minimum level and add the platform targets in AddDefaultTargets.
 */
using Common.Domain.Application;
using Core.Framework.Extension.Tasks;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// Builds the application's log service: the troubleshooting log always, then the platform's
    /// default targets. While a debugger is attached every level is logged.
    /// </summary>
    public abstract class LogServiceFactory : ILogServiceFactory
    {
        private readonly IApplicationDebugStateProvider _applicationDebugStateProvider;
        private readonly ICBraltarService _cBraltarService;
        private readonly LogLevel _minLogLevel;
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        protected LogServiceFactory(ICBraltarService cBraltarService,
                                    IInstrumentationConfigurationService instrumentationConfigurationService,
                                    ITaskSchedulersProvider taskSchedulersProvider,
                                    ITaskFactory taskFactory,
                                    IApplicationDebugStateProvider applicationDebugStateProvider,
                                    LogLevel minLogLevel)
        {
            _cBraltarService = cBraltarService;
            InstrumentationConfigurationService = instrumentationConfigurationService;
            _taskSchedulersProvider = taskSchedulersProvider;
            _taskFactory = taskFactory;
            _applicationDebugStateProvider = applicationDebugStateProvider;
            _minLogLevel = minLogLevel;
        }

        /// <summary>
        /// Available to AddDefaultTargets in subclasses.
        /// </summary>
        protected IInstrumentationConfigurationService InstrumentationConfigurationService { get; }

        public LogService Create()
        {
            // The lambda is stored rather than the current debugger state, so attaching a debugger
            // later turns on full logging at once.
            var logService = new LogService(_minLogLevel, () => _applicationDebugStateProvider.IsDebuggerAttached,
                                            _taskFactory, _taskSchedulersProvider.ThreadPool);
            // Added first, so it gets each event before the platform targets, which Deliver visits
            // in the order they were added.
            logService.AddTarget(_cBraltarService);
            // Each Create call builds a new LogService with its own target list.
            AddDefaultTargets(logService);
            return logService;
        }

        protected abstract void AddDefaultTargets(LogService logService);
    }
}
