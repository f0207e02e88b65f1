/*
 * Adds Android-specific work to the root bootstrapper: an export attribute assertion at
 * construction, extra services resolved during root initialization, and the system trace set up on
 * the first UI thread action. The A/B testing config fetch and the bundle service initialization
 * run through MeasuredInvoke at medium performance level.
 */
using System;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.Infrastructure.Container;
using Mobile.Droid.miriNex.Services.Trace;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Infrastructure.AbTesting;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.TestTools.Performance;
using MvvmCross.Core.Platform;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootBootstrapper : RootBootstrapper
    {
        public DroidRootBootstrapper(IContainer rootContainer, MvxSetup mvxSetup) : base(rootContainer, mvxSetup)
        {
            DroidExportAttributesAssertionService.AssertIfNeeded();
        }

        protected override void InitializeRootServices()
        {
            // Resolved before the base initialization, so it exists before any base root service
            // is created.
            Resolve<Mobile.Infrastructure.Threading.IUIThreadExecutor>();
            base.InitializeRootServices();

            MeasuredInvoke(
                InitializeAbTestingToolIfNeed,
                performanceLevel: Core.Framework.Extension.Application.Instrumentation.Performance.PerformanceEventLevel.Medium);

            // These services are resolved only to create them; the returned instances are
            // discarded.
            Resolve<IAliveApplicationState>();
            Resolve<ILastActivityWasMediaPickerWhenAppWasKilledDetector>();
            Resolve<IMainActivityUIThreadApplicationState>();
            Resolve<IForegroundUIThreadApplicationState>();
            Resolve<IDroidCachedCultureUIThreadService>();
            Resolve<IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor>();

            MeasuredInvoke(
                InitializeBundleService,
                performanceLevel: Core.Framework.Extension.Application.Instrumentation.Performance.PerformanceEventLevel.Medium);
        }

        private void InitializeAbTestingToolIfNeed()
        {
            if (DroidBuildConfiguration.Instance.IsAbTestingEnabled)
            {
                // The fetch is started without awaiting, so the measurement covers only its
                // synchronous start.
                Resolve<IFirebaseRemoteConfigService>().FetchConfigAsync();
            }
        }

        /// <summary>
        /// Because the method is async void, MeasuredInvoke sees it return at the first pending
        /// await, so the measured time leaves out the rest of the initialization.
        /// </summary>
        private async void InitializeBundleService()
        {
            await Resolve<IClearBundleIfNeededService>().Initialize(PublicCancellationToken.None);
        }

        protected override void OnUIThreadFirstAction()
        {
            base.OnUIThreadFirstAction();
            // The trace is installed on the UI thread, after the base first action has run.
            SystemTrace.Initialize(new DroidSystemTrace());
        }
    }
}
