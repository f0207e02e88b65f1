/*
 * Reports how the application started, waiting for root initialization before deciding. An alive
 * state that is already active means a cold start. Otherwise a silent start is reported, and a
 * later activation adds a hot start report.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup
{
    public class StartupTypeReporter
    {
        private readonly IAliveApplicationState _aliveApplicationState;
        /// <summary>
        /// Lazy, so the analytic service is created only when the first event is tracked.
        /// </summary>
        private readonly Lazy<IScreenAnalyticService> _analyticServiceLazy;
        private readonly IRootBootstrapper _rootBootstrapper;

        public StartupTypeReporter(IRootBootstrapper rootBootstrapper,
                                   IAliveApplicationState aliveApplicationState,
                                   Lazy<IScreenAnalyticService> analyticServiceLazy)
        {
            _rootBootstrapper = rootBootstrapper;
            _aliveApplicationState = aliveApplicationState;
            _analyticServiceLazy = analyticServiceLazy;
            // Fire-and-forget: the constructor returns before any report is sent.
            ReportStartupTypeAsync();
        }

        private void TrackAnalytic(string eventName)
        {
            _analyticServiceLazy.Value.TrackEvent(eventName, "Startup");
        }

        private async void ReportStartupTypeAsync()
        {
            await _rootBootstrapper.Initialization;
            if (_aliveApplicationState.IsActive)
            {
                TrackAnalytic("Cold start");
            }
            else
            {
                TrackAnalytic("Silent start");
                _aliveApplicationState.Activated += AliveApplicationStateOnActivated;
            }
        }

        private void AliveApplicationStateOnActivated()
        {
            // Unsubscribes first, so at most one hot start is reported.
            _aliveApplicationState.Activated -= AliveApplicationStateOnActivated;
            TrackAnalytic("Hot start");
        }
    }
}
