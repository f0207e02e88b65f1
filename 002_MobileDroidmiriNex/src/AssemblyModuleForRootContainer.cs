/*
 * Fills the Android app's root dependency container, with RegisterServices as the only public
 * entry point and calling the private helpers in a fixed sequence. The helpers register the build
 * configuration, a long list of app-wide single-instance services, two per-dependency services,
 * one prebuilt object, and a few implementations picked by flags. Those picks (the thread
 * executors, the performance measurer and the strings provider) read static flags once, while
 * RegisterServices runs. Changing a flag after that point does not change what this module has
 * already registered.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Chat.Attachments;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.AbTesting;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.App.States;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Infrastructure.Pushes;
using Mobile.Droid.miriNex.Infrastructure.Threading;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.Logs;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.Culture;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Services.Network;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.CallbacksExtensions;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure;
using Mobile.Infrastructure.AbTesting;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Application;

namespace Mobile.Droid.miriNex
{
    public class AssemblyModuleForRootContainer: IAssemblyModule
    {
        /// <summary>
        /// Called once per container build. Each helper only adds registrations to the same
        /// builder, so the only state they share is that builder.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            // Registers the shared build configuration object. The broker and test-tool helpers
            // below do not resolve it from the container; they read
            // DroidBuildConfiguration.Instance directly, so their choice does not depend on this
            // call running first.
            RegisterBuildConfiguration(builder);
            RegisterSingleInstance(builder);
            RegisterInstancePerDependency(builder);
            RegisterBrokerSpecific(builder);
            RegisterTestTools(builder);
            RegisterInstances(builder);
        }

        /// <summary>
        /// Unlike the other helpers, this registers an object that already exists. The container
        /// hands out DroidDeviceInfoProvider.Instance itself rather than constructing a device info
        /// provider.
        /// </summary>
        private void RegisterInstances(IContainerBuilder builder)
        {
            builder.RegisterInstance(DroidDeviceInfoProvider.Instance).As<IDeviceInfoProvider>();
        }

        private static void RegisterBuildConfiguration(IContainerBuilder builder)
        {
            // A single existing object backs three service types here. Anything asking for the
            // Android configuration, the general build configuration or the development-feature
            // switch gets that same DroidBuildConfiguration.Instance.
            builder.RegisterInstance<IDroidBuildConfiguration>(DroidBuildConfiguration.Instance)
                   .As<IDroidBuildConfiguration>()
                   .As<IBuildConfiguration>()
                   .As<IShowDevelopmentFeatures>();
        }

        /// <summary>
        /// Both services here are registered per dependency rather than as single instances, so
        /// each consumer that resolves one gets its own object.
        /// </summary>
        private static void RegisterInstancePerDependency(IContainerBuilder builder)
        {
            builder.RegisterInstancePerDependency<DroidConsoleLogTarget, IConsoleLogEventsTarget>();
            builder.RegisterInstancePerDependency<DroidLogServiceFactory, ILogServiceFactory>();
        }

        private static void RegisterSingleInstance(IContainerBuilder builder)
        {
	        // MainActivityProvider is listed as its own service as well as under both the
	        // main-thread and UI-thread provider interfaces. Code can therefore depend on the
	        // concrete class or on either thread-specific view of it.
	        builder.RegisterSingleInstance<MainActivityProvider, MainActivityProvider, IMainThreadMainActivityProvider, IUIThreadMainActivityProvider>();
	        builder.RegisterSingleInstance<MainActivityDrawingStateService, IMainActivityDrawingStateService>();
	        builder.RegisterSingleInstance<BindingSetFactory, IBindingSetFactory>();
            builder.RegisterSingleInstance<ViewActionScheduler, IViewActionScheduler>();
			builder.RegisterSingleInstance<BindingBehaviorFactory, IBindingBehaviorFactory>();
			builder.RegisterSingleInstance<DroidUserMachineIdProvider, IUserMachineIdProvider>();
			builder.RegisterSingleInstance<RecyclerViewEvents, IRecyclerViewEvents>();
			builder.RegisterSingleInstance<RecyclerViewIdleService, IRecyclerViewIdleService>();
			// This registration uses the chained As form instead of the generic interface argument
			// the surrounding lines use.
			builder.RegisterSingleInstance<MimeTypeDetectionService>().As<IMimeTypeDetectionService>();
			builder.RegisterSingleInstance<DroidFileService, IFileService>();
			builder.RegisterSingleInstance<DroidAppDataDirectoryProvider, IAppDataDirectoryProvider>();
			builder.RegisterSingleInstance<DroidFreeMemoryLogger, IFreeMemoryLogger>();
			builder.RegisterSingleInstance<DroidRootBootstrapper, IRootBootstrapper>();
			// The lifecycle events source is also exposed as Android's
			// Application.IActivityLifecycleCallbacks platform interface, alongside the app's own
			// event-source interfaces.
			builder.RegisterSingleInstance<ActivitiesLifecycleEventsSource, Android.App.Application.IActivityLifecycleCallbacks, IActivitiesLifecycleEventsSource, IActivitiesLifecycleUIThreadEventsSource>();
			builder.RegisterSingleInstance<DroidSharedAttachmentReader, ISharedAttachmentReader>();
			// This application lifecycle source is named as built on activity lifecycles. It sits
			// next to ActivitiesLifecycleEventsSource, which is registered just above.
			builder.RegisterSingleInstance<ActivitiesLifecycleBasedApplicationLifecycleEventsSource, IApplicationLifecycleEventsSource, IApplicationLifecycleUIThreadEventsSource>();
			builder.RegisterSingleInstance<CurrentDomainUnhandledExceptionService, ICurrentDomainUnhandledExceptionService>();
			builder.RegisterSingleInstance<DroidExceptionHandler, IMobileExceptionHandler>();
			builder.RegisterSingleInstance<AliveApplicationState, IAliveApplicationState>();
			builder.RegisterSingleInstance<LastActivityWasMediaPickerWhenAppWasKilledDetector, ILastActivityWasMediaPickerWhenAppWasKilledDetector>();

			// The flag is read only at registration. When it is on, the UI and main thread each
			// get their own executor, and both executors are also listed under IThreadExecutor,
			// giving that service two registrations. When it is off, one DroidSingleThreadExecutor
			// stands behind the UI, main and generic executor interfaces.
			if (DroidMainThreadFeature.IsOn)
			{
				builder.RegisterSingleInstance<DroidUIThreadExecutor, IUIThreadExecutor, IThreadExecutor>();
				builder.RegisterSingleInstance<DroidMainThreadExecutor, IMainThreadExecutor, IThreadExecutor>();
			}
			else
			{
				builder.RegisterSingleInstance<DroidSingleThreadExecutor, IUIThreadExecutor, IMainThreadExecutor, IThreadExecutor>();
			}

			// The main bootstrapper and its initialization strategy are registered as single
			// instances here in the root container, next to DroidMainContainerFactory further
			// down.
			builder.RegisterSingleInstance<DroidMainBootstrapper, IMainBootstrapper>();
			builder.RegisterSingleInstance<DroidMainBootstrapperInitializationStrategy, IMainBootstrapperInitializationStrategy>();
			builder.RegisterSingleInstance<TopFragmentUIThreadService, ITopFragmentUIThreadService>();
            builder.RegisterSingleInstance<DroidActiveApplicationState, IActiveApplicationState>();
	        builder.RegisterSingleInstance<ForegroundApplicationState, IForegroundApplicationState>();
	        builder.RegisterSingleInstance<RegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor, IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor>();

            builder.RegisterSingleInstance<DroidDummyLoggerStrategyFactory, IMobileDummyLoggerStrategyFactory>();
            builder.RegisterSingleInstance<MainActivityUIThreadApplicationState, IMainActivityUIThreadApplicationState>();
        
            builder.RegisterSingleInstance<ForegroundStateSchedulerUIThreadServiceFactory, IForegroundStateSchedulerUIThreadServiceFactory>();
            builder.RegisterSingleInstance<ClearBundleIfNeededService, IClearBundleIfNeededService>();
            // AsSelf makes PushReceiver resolvable by its concrete type as well as through
            // IPushReceiver.
            builder.RegisterSingleInstance<PushReceiver, IPushReceiver>().AsSelf();
            builder.RegisterSingleInstance<PrivateCancellationTokenFactory, IPrivateCancellationTokenFactory>();
            builder.RegisterSingleInstance<FirebaseRemoteConfigService, IFirebaseRemoteConfigService>();

			builder.RegisterSingleInstance<DroidCancelableActionFactory, ICancelableActionFactory>();

            builder.RegisterSingleInstance<DroidCachedCultureUIThreadService, IDroidCachedCultureUIThreadService>();
			builder.RegisterSingleInstance<LtrControlsGravityService, ILtrControlsGravityService>();
			builder.RegisterSingleInstance<PhoneCultureService, IPhoneCultureService>();
			builder.RegisterSingleInstance<DroidPlatformSpecificSettingsStorage, IPlatformSpecificSettingsStorage>();
            builder.RegisterSingleInstance<DroidMainContainerFactory, IMainContainerFactory>();

            builder.RegisterSingleInstance<DroidApplicationDebugStateProvider, IApplicationDebugStateProvider>();
            builder.RegisterSingleInstance<DroidMemoryStatusService, IMemoryStatusService>();
            builder.RegisterSingleInstance<DefaultTabletPanelsStateService, ITabletPanelsStateService>();
        }

        /// <summary>
        /// Consumers always depend on IPerformanceMeasurer. ShowTestTools only decides whether the
        /// real PerformanceMeasurer or DummyPerformanceMeasurer stands behind it, so callers need
        /// no check of their own.
        /// </summary>
        private static void RegisterTestTools(IContainerBuilder builder)
        {
            if (DroidBuildConfiguration.Instance.ShowTestTools)
            {
                builder.RegisterSingleInstance<PerformanceMeasurer, IPerformanceMeasurer>();
            }
            else
            {
                builder.RegisterSingleInstance<DummyPerformanceMeasurer, IPerformanceMeasurer>();
            }
        }

        /// <summary>
        /// Exactly one IBrokerSpecificStringsProvider is registered. A broker-specific provider is
        /// used when the build configuration's broker flag is set, and DefaultStringsProvider
        /// otherwise.
        /// </summary>
        private static void RegisterBrokerSpecific(IContainerBuilder builder)
        {
            if (DroidBuildConfiguration.Instance.IsElronexBroker)
            {
                builder.RegisterSingleInstance<ElronexStringsProvider, IBrokerSpecificStringsProvider>();
            }
            else
            {
                builder.RegisterSingleInstance<DefaultStringsProvider, IBrokerSpecificStringsProvider>();
            }
        }
    }
}
