/*
 * Sets up logging targets for the Android app on top of the shared LogServiceFactory. The
 * constructor passes its services to the base with ConsoleLogTargetSettings.MinLogLevel as the
 * minimum level. The base calls AddDefaultTargets to attach targets. A Crashlytics target is
 * always added. A console target is added only in builds whose configuration enables test tools.
 */
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Mobile.Infrastructure.Instrumentation.Log;
using Core.Container;
using Core.Framework.Extension.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidLogServiceFactory : LogServiceFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFactory<IConsoleLogEventsTarget> _consoleLogEventsTargetFactory;

        /// <summary>
        /// The console target factory and the build configuration are kept here, because
        /// AddDefaultTargets needs them and the base does not receive them.
        /// </summary>
        public DroidLogServiceFactory
        (
            ICBraltarService cBraltarService,
            IInstrumentationConfigurationService instrumentationConfigurationService,
            ITaskSchedulersProvider taskSchedulerProvider,
            ITaskFactory taskFactory,
            IApplicationDebugStateProvider applicationDebugStateProvider,
            IFactory<IConsoleLogEventsTarget> consoleLogEventsTargetFactory,
            IBuildConfiguration buildConfiguration
        ) : base
            (
                cBraltarService,
                instrumentationConfigurationService,
                taskSchedulerProvider,
                taskFactory,
                applicationDebugStateProvider,
                ConsoleLogTargetSettings.MinLogLevel
            )
        {
            _consoleLogEventsTargetFactory = consoleLogEventsTargetFactory;
            _buildConfiguration = buildConfiguration;
        }

        protected override void AddDefaultTargets(LogService logService)
        {
            // Added unconditionally. The flag passed in comes from the instrumentation
            // configuration service, not from the build configuration checked below.
            logService.AddTarget(new DroidCrashlyticsLogTarget(InstrumentationConfigurationService.ShowTestTools));

            // When ShowTestTools is false, no console target exists, so log events go only to the
            // Crashlytics target.
            if (_buildConfiguration.ShowTestTools)
                logService.AddTarget(_consoleLogEventsTargetFactory.Create());
        }
    }
}
