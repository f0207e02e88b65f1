/*
 * Registers the Android app's implementations into the dependency container, grouped by lifetime.
 * RegisterServices runs three steps against one builder. First, objects that already exist (read
 * from static Instance properties or resolved from the root resolver) are handed over as they are.
 * Next, a long list of interface-to-class bindings is registered as single instances. Last, a few
 * view helpers are registered per dependency. Two Android API level checks choose between
 * alternative classes while registering, so attachment storage, attachment previews and
 * connectivity events are bound to different classes on older and newer devices.
 */
using Android.OS;
using Com.Appsflyer;
using Com.Segment.Analytics.Android.Integrations.Appsflyer;
using Common.Domain.Connection;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.miriNex;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Infrastructure.Analytic;
using Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer;
using Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Droid.miriNex.Infrastructure.Analytic.Segment.Api;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.App.Startup;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Infrastructure.Chart;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Infrastructure.FacebookServices;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Infrastructure.Network;
using Mobile.Droid.miriNex.Infrastructure.Notifications;
using Mobile.Droid.miriNex.Infrastructure.Ping;
using Mobile.Droid.miriNex.Infrastructure.Pushes;
using Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook;
using Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.Browser;
using Mobile.Droid.miriNex.Services.FileProvider;
using Mobile.Droid.miriNex.Services.Network;
using Mobile.Droid.miriNex.Services.Sharing;
using Mobile.Droid.miriNex.Services.Vibration;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial;
using Mobile.Droid.miriNex.Views.Tutorial.Utilities;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.ValueSources;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Commands;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Droid.ViewModels.Menu;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Chat;
using Mobile.Droid.Infrastructure.Chat.Attachments;
using Mobile.Droid.Infrastructure.Instrumentation;
using Mobile.Droid.Infrastructure.Network;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Mobile.Droid.Infrastructure.Themes;
using Mobile.Infrastructure.Analytic;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Infrastructure.Analytic.Segment.Api;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.Infrastructure.Configuration;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Pushes.Token;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Services.Photo;
using Mobile.Infrastructure.Themes;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.DeviceOrientation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation.Builder;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.TestTools.GC;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.ShapeRenderers;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Broker;
using Common.Domain.Chat.Attachments;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Services.Files;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Vibration;
using Mobile.Droid.miriNex.Views.Chart.Services;
using Mobile.Droid.miriNex.Infrastructure;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// Keeps no state of its own; every helper is static and receives the builder as a parameter,
    /// so RegisterServices is the only entry point.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        /// <summary>
        /// The three groups register disjoint service types, so within this module their order does
        /// not decide which binding wins. It does decide what runs first: the root resolver lookup
        /// in the first group executes before any other registration.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            RegisterExistingInstances(builder);
            RegisterSingleInstance(builder);
            RegisterInstancePerDependency(builder);
        }

        /// <summary>
        /// Registers objects created outside this container, so the container supplies these
        /// objects instead of constructing its own. For the three static Instance properties,
        /// whatever object each property returns at this moment is the one the container will hand
        /// out.
        /// </summary>
        private static void RegisterExistingInstances(IContainerBuilder builder)
        {
            builder.RegisterInstance(ActivityResultsService.Instance)
                .As<IActivityResultsService>();
            
            builder.RegisterInstance(DroidChartDimensions.Instance)
                .As<IChartDimensions>();

            // The explicit type argument types the registered instance as the interface rather
            // than the concrete class. The As call then exposes that same interface as the
            // service.
            builder.RegisterInstance<IProxyListsBuildConfiguration>(ProxyListsBuildConfiguration.Instance)
                .As<IProxyListsBuildConfiguration>();

            // Resolves through the root resolver while this module is still registering. The root
            // container must therefore already be able to supply IDeviceOrientationProvider when
            // RegisterServices runs. There is no try/catch, so if this call throws, the singleton
            // and per-dependency groups are never registered. Re-registering the resolved object
            // makes this container hand out the root's object rather than create a second
            // provider.
            var deviceOrientationProvider = RootResolver.Instance.Resolve<IDeviceOrientationProvider>();
            builder.RegisterInstance(deviceOrientationProvider)
                .As<IDeviceOrientationProvider>();
        }

        /// <summary>
        /// Binds each platform interface to its Android class with a single-instance lifetime,
        /// usually one interface per class. A few classes are exposed under two interfaces, or also
        /// under their own type. Each SDK check registers exactly one of its two branches. So in
        /// this module IChatAttachmentStorage, IAttachmentPreviewService,
        /// IConnectivityInvalidatedEventSource and INetworkCallbackRegistrator each get exactly one
        /// class on any device.
        /// </summary>
        private static void RegisterSingleInstance(IContainerBuilder builder)
        {
            // Unlike the generic registrations below, this object is constructed right here, while
            // the module registers. The container receives the finished object instead of building
            // it through constructor injection.
            builder.RegisterInstance(new DroidPrecompiledBrokerConfigurationSetProvider())
                .As<IPrecompiledBrokerConfigurationSetProvider>();
            
            builder.RegisterSingleInstance<DialogButtonViewModelFactory, IDialogButtonViewModelFactory>();
            builder.RegisterSingleInstance<UIThreadFacebookTokenReceiver, IUIThreadFacebookTokenReceiver>();
            builder.RegisterSingleInstance<DroidMainApplicationInitializer, IMainApplicationInitializer>();
            // No interface is named, so consumers obtain the startup type reporter by requesting
            // its concrete class.
            builder.RegisterSingleInstanceAsSelf<StartupTypeReporter>();
            builder.RegisterSingleInstance<PlatformNotificationService, IPlatformNotificationService>();
            builder.RegisterSingleInstance<ToastService, IToastService>();
            builder.RegisterSingleInstance<DroidBrowserService, IBrowserService>();
            builder.RegisterSingleInstance<FirebaseAnalyticsService, IFirebaseAnalyticsService>();
            builder.RegisterSingleInstance<DroidGoogleAnalyticService, IGoogleAnalyticService>();
            builder.RegisterSingleInstance<DroidAppsFlyerService, IAppsFlyerService>();
            builder.RegisterSingleInstance<DroidAppsFlyerIdProvider, IAppsFlyerIdProvider>();
            builder.RegisterSingleInstance<DroidMainApplicationIdleStateInitializer, IMainApplicationIdleStateInitializer>();
            // The three-type-argument form exposes the AppsFlyer conversion listener both as the
            // app's IAppsFlyerConversionListener and as the Segment AppsFlyer integration's nested
            // IConversionListenerDisplay. Code on either side can then depend on it without
            // referencing the other's interface.
            builder.RegisterSingleInstance<DroidAppsFlyerConversionListener, IAppsFlyerConversionListener, AppsflyerIntegration.IConversionListenerDisplay>();
            builder.RegisterSingleInstance<Dimensions, IDimensions>();
            builder.RegisterSingleInstance<MinBarWidthProvider, IMinBarWidthProvider>();
            builder.RegisterSingleInstance<ThemeIndependentColorsProvider, IThemeIndependentColorsProvider>();
            builder.RegisterSingleInstance<DroidLanguageSwitchHandler, ILanguageSwitchHandler>();
            builder.RegisterSingleInstance<KillApplicationService, IKillApplicationService>();
            builder.RegisterSingleInstance<DroidPlatformStoreService, IPlatformStoreService>();
            builder.RegisterSingleInstance<DroidChannelProvider, IChannelProvider>();
            // Two different classes serve the dialog interfaces: DialogService here for
            // IDialogService, and DroidDialogService further down for ICustomDialogService. A
            // change to one interface's behaviour is therefore made in its own class.
            builder.RegisterSingleInstance<DialogService, IDialogService>();
            builder.RegisterSingleInstance<ApplicationThreeComponentVersionService, IApplicationThreeComponentVersionService>();
            builder.RegisterSingleInstance<FacebookTokenProvider, IFacebookTokenProvider>();
            builder.RegisterSingleInstance<GooglePlayServicesAvailabilityService, IGooglePlayServicesAvailabilityService>();
            builder.RegisterSingleInstance<PushTokenSource, IPushTokenSource>();
            builder.RegisterSingleInstance<DroidVibrationService, IVibrationService>();
            builder.RegisterSingleInstance<NavigationCommandFactory, INavigationCommandFactory>();
            builder.RegisterSingleInstance<DroidMenuItemSeparatorInsertionStrategy, IMenuItemSeparatorInsertionStrategy>();
            builder.RegisterSingleInstance<DroidCollectGarbageTestToolService, ICollectGarbageTestToolService>();
            builder.RegisterSingleInstance<GoogleTokenReceiverFactory, IGoogleTokenReceiverFactory>();
            builder.RegisterSingleInstance<MainActivityUIThreadApplicationState, IMainActivityUIThreadApplicationState>();
            builder.RegisterSingleInstance<NotificationsDefaultChannelProvider, INotificationsDefaultChannelProvider>();
            builder.RegisterSingleInstance<DeviceNotificationsSettingsProvider, IDeviceNotificationsSettingsProvider>();
            builder.RegisterSingleInstance<DetectOSLanguageService, IDetectOSLanguageService>();
            builder.RegisterSingleInstance<SingleTapGestureRecognizerFactory, ISingleTapGestureRecognizerFactory>();
            builder.RegisterSingleInstance<LongTapGestureRecognizerFactory, ILongTapGestureRecognizerFactory>();
            builder.RegisterSingleInstance<SinglePointerScrollGestureRecognizerFactory, ISinglePointerScrollGestureRecognizerFactory>();
            // The trailing AsSelf makes the keyboard events source resolvable by its concrete
            // class as well as by its interface.
            builder.RegisterSingleInstance<DroidKeyboardUIThreadEventsSource, IKeyboardUIThreadEventsSource>()
                .AsSelf();
            builder.RegisterSingleInstance<KeyboardBasedHideBalanceLineValueSource, IKeyboardBasedHideBalanceLineValueSource>();
            builder.RegisterSingleInstance<PushTokenLibrary, IPushTokenLibrary>();
            builder.RegisterSingleInstance<FinishActivityService, IFinishActivityService>();
            builder.RegisterSingleInstance<ApplicationVersionProvider, IApplicationVersionProvider>();
            builder.RegisterSingleInstance<DataContextBundleService, IDataContextBundleService>();
            builder.RegisterSingleInstance<TouchGestureRecognizerFactory, ITouchGestureRecognizerFactory>();
            builder.RegisterSingleInstance<ActiveDotRenderer, IActiveDotRenderer>();
            builder.RegisterSingleInstance<FacebookAppEventsLogger, IFacebookAppEventsLogger>();
            builder.RegisterSingleInstance<HideKeyboardUIThreadService, IHideKeyboardUIThreadService>();
            // This Choreographer is the type reached through this file's project namespaces and
            // implements IChoreographer. Android.Views is not imported, so it is not Android's own
            // Choreographer class.
            builder.RegisterSingleInstance<Choreographer, IChoreographer>();
            builder.RegisterSingleInstance<CustomDialogViewFactory, ICustomDialogViewFactory>();
            builder.RegisterSingleInstance<DialogManager, IDialogManager>();
            builder.RegisterSingleInstance<LongOperationLogger, ILongOperationLogger>();
            builder.RegisterSingleInstance<DroidDialogService, ICustomDialogService>();
            builder.RegisterSingleInstance<DroidSegmentApiWrapper, ISegmentApiWrapper>();
            // The leak detector and the UI thread policy initializer are registered without an
            // interface and are resolved by concrete type.
            builder.RegisterSingleInstanceAsSelf<AndroidLeakDetector>();
            builder.RegisterSingleInstanceAsSelf<UIThreadPolicyInitializer>();
            builder.RegisterSingleInstance<ProfileRejectedDialogService, IProfileRejectedDialogService>();
            builder.RegisterSingleInstance<DroidSharedAttachmentReader, ISharedAttachmentReader>();
            builder.RegisterSingleInstance<DroidFileChooser, IDroidFileChooser>();
            builder.RegisterSingleInstance<DroidSharedAttachmentUriParser, ISharedAttachmentUriParser>();
            builder.RegisterSingleInstance<FileProviderWrapper, IFileProviderWrapper>();
            builder.RegisterSingleInstance<DroidHttpClientFactory, IHttpClientFactory>();
            builder.RegisterSingleInstance<DroidThemeProvider, IThemeProvider>();
            builder.RegisterSingleInstance<DeviceMetricsProvider, IDeviceMetricsProvider>();
            builder.RegisterSingleInstance<DroidCompressImageService, ICompressImageService>();
            builder.RegisterSingleInstance<MediaPluginWrapper, IPhotoPluginWrapper>();
            builder.RegisterSingleInstance<DroidConnectivityTroubleshootingStateProvider, ITroubleshootingServiceStateProvider>();
            builder.RegisterSingleInstance<DummyOpenedFromFullScreenChartScreensService, IOpenedFromFullScreenChartScreensService>();
            builder.RegisterSingleInstance<DroidImageSharingService, IDroidImageSharingService>();
            builder.RegisterSingleInstance<DroidShareDealService, IDroidShareDealService>();

            // Build is Android.OS.Build from the imports. BuildVersionCodes.Q is API level 29
            // (Android 10). On a device reporting SdkInt 28, the first branch binds
            // ChatAttachmentStorage and the file-path preview class. On 29 or above, the
            // MediaStore storage and the Uri preview class are bound instead.
            // IChatAttachmentStorageLocationProvider is registered only below 29, and
            // IMediaStoreDownloadsCollectionService only from 29 on. In this module, anything
            // depending on either resolves only on the matching API levels.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Q)
            {
                builder.RegisterSingleInstance<ChatAttachmentStorage, IChatAttachmentStorage>();
                builder.RegisterSingleInstance<DroidChatAttachmentStorageLocationProvider, IChatAttachmentStorageLocationProvider>();
                builder.RegisterSingleInstance<DroidAttachmentByFilePathPreviewService, IAttachmentPreviewService>();
            }
            else
            {
                builder.RegisterSingleInstance<MediaStoreDownloadsCollectionService, IMediaStoreDownloadsCollectionService>();
                builder.RegisterSingleInstance<MediaStoreDroidChatAttachmentStorage, IChatAttachmentStorage>();
                builder.RegisterSingleInstance<DroidAttachmentByUriPreviewService, IAttachmentPreviewService>();
            }

            // BuildVersionCodes.M is API level 23 (Android 6.0). On a device reporting SdkInt 22,
            // connectivity invalidation comes from ConnectivityInvalidatedEventSource, and the
            // callback registrator is EmptyNetworkCallbackRegistrator. From 23 on, the event
            // source built on the network callback is used instead, together with
            // NetworkCallbackWrapper.
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                builder.RegisterSingleInstance<ConnectivityInvalidatedEventSource, IConnectivityInvalidatedEventSource>();
                builder.RegisterSingleInstance<EmptyNetworkCallbackRegistrator, INetworkCallbackRegistrator>();
            }
            else
            {
                builder.RegisterSingleInstance<DroidConnectivityInvalidatedEventSourceFromNetworkCallback, IConnectivityInvalidatedEventSource>();
                // NetworkCallbackWrapper is exposed as both INetworkCallback and
                // INetworkCallbackRegistrator. This module registers INetworkCallback only in this
                // branch, so below API 23 nothing here satisfies a dependency on it.
                builder.RegisterSingleInstance<NetworkCallbackWrapper, INetworkCallback, INetworkCallbackRegistrator>();
            }

            // One class backs both the connectivity info provider and the connectivity info logger
            // interfaces. It sits outside both SDK checks, so it is bound on every API level.
            builder.RegisterSingleInstance<DroidConnectivityInfoLogger, IDroidConnectivityInfoProvider, IDroidConnectivityInfoLogger>();
            builder.RegisterSingleInstance<AndroidPingApiWrapper, IPingApiWrapper>();
            builder.RegisterSingleInstance<ImageFromCommonResourcesProvider, IImageFromCommonResourcesProvider>();
            builder.RegisterSingleInstance<DroidBrokerLogoRepository, IBrokerLogoRepository>();
            builder.RegisterSingleInstance<DroidDrawingPlacementModeDetectionService, IDrawingPlacementModeDetectionService>();
        }

        /// <summary>
        /// Registers view-level helpers with a per-dependency lifetime instead of the
        /// single-instance lifetime used above. The five AsSelf entries are requested by concrete
        /// type, and the last two bind interfaces.
        /// </summary>
        private static void RegisterInstancePerDependency(IContainerBuilder builder)
        {
            builder.RegisterInstancePerDependencyAsSelf<ScrollController>();
            builder.RegisterInstancePerDependencyAsSelf<ScrollListener>();
            builder.RegisterInstancePerDependencyAsSelf<WaitForTutorialIfNeededService>();
            builder.RegisterInstancePerDependencyAsSelf<ScrollIfNeededService>();
            builder.RegisterInstancePerDependencyAsSelf<FixNoItemsTextViewOnKeyboardShownBehaviour>();
            // The shared file adapter is the only attachment-related binding in this module with a
            // per-dependency lifetime. The attachment reader, file chooser and URI parser above
            // are single instances.
            builder.RegisterInstancePerDependency<DroidSharedFileAdapter, ISharedFileAdapter>();
            // PhoneBalanceLineViewModel is the class bound to IBalanceLineViewModel here. It uses
            // the same per-dependency lifetime as the scroll and tutorial helpers, not the
            // single-instance lifetime of the other balance-line source registered above.
            builder.RegisterInstancePerDependency<PhoneBalanceLineViewModel, IBalanceLineViewModel>();
        }
    }
}
