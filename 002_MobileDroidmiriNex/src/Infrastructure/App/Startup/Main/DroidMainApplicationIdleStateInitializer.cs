/*
 * Extends the shared idle-state initialization with Android services, which are created by
 * resolving them from the container after the base work. Some are resolved only under conditions:
 * tutorial daemons when the tutorial is shown, the keep-alive service when silent start is enabled
 * below API level 26, and diagnostic services when test tools are on. Two resolutions are posted
 * to the UI thread dispatcher instead of running inline.
 */
using Android.OS;
using Common.Domain.Application.Configuration;
using Common.Domain.Blotter.Filter.Update;
using Core.Container;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.TestInstrumentation.GarbageCollection;
using Mobile.Infrastructure.Tutorial.Daemons.Analytic;
using Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public sealed class DroidMainApplicationIdleStateInitializer : MainApplicationIdleStateInitializer
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public DroidMainApplicationIdleStateInitializer(IMainThreadDispatcher mainThreadDispatcher,
                                                        IBuildConfiguration buildConfiguration,
                                                        IComponentContext componentContext,
                                                        IUIThreadDispatcher uiThreadDispatcher)
            : base(buildConfiguration, mainThreadDispatcher, componentContext)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Each Resolve here is called only to create the service; the returned instance is
            // discarded.
            Resolve<StartupTypeReporter>();
            Resolve<WarmUpServiceManager>();
            Resolve<IDroidMemoryCleanupUIThreadService>();
            Resolve<IHideKeyboardOnNavigationMonitor>();
            Resolve<IChartSettingsPersistenceService>();
            Resolve<FiredPriceAlertNotifier>();
            Resolve<TradingAlertNotifier>();
            Resolve<BlotterFilterUpdater>();

            InitializeTutorialIfNeed();

            // Both conditions must hold. With silent start disabled, or on API level 26 and above,
            // the keep-alive service is not created here.
            if (Resolve<IDroidBuildConfiguration>().IsSilentStartEnabled && (int) Build.VERSION.SdkInt < 26)
            {
                Resolve<KeepAlive.KeepAliveService>();
            }

            if (TestTools.AreEnabled)
            {
                // The leak detector is created only on API level 28 or newer, while the GC report
                // service is created at any level.
                if ((int) Build.VERSION.SdkInt >= 28)
                {
                    Resolve<AndroidLeakDetector>();
                }

                Resolve<GCReportService>();
                // Posted to the UI thread and not awaited, so Initialize may return before the
                // policy initializer exists.
                _uiThreadDispatcher.ExecuteAsync(
                    () => { Resolve<UIThreadPolicyInitializer>(); });
            }

            // Also posted to the UI thread without awaiting, after the test-tool work above.
            _uiThreadDispatcher.ExecuteAsync(
                () => Resolve<IApplicationThemeForUIThreadProvider>());
        }

        private void InitializeTutorialIfNeed()
        {
            if (!DroidBuildConfiguration.Instance.ShowTutorial)
            {
                return;
            }

            Resolve<ITutorialAnalyticDaemon>();
            Resolve<IMoveToViewForTutorialDaemon>();
        }
    }
}
