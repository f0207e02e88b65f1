/*
 * Android Application subclass that boots the app. OnCreate starts startup timing, records the
 * display rotation, sets static helpers, builds the root container and starts the bootstrapper.
 * After that it turns configuration changes into Portrait/Landscape events and trim-memory
 * callbacks into cleanup events plus domain trim records. Listeners are dispatched through
 * services resolved from RootResolver. Until the bootstrapper has run, logging goes to the Android
 * log.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;

using AndroidX.AppCompat.App;

using Common.Domain.Application;

using Core.Container;
using Core.Container.Modules;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;

using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.DeviceOrientation;

using MvvmCross.Core.Platform;

namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>
    /// Name fixes the Java class name generated for this type, so the manifest refers to it by
    /// ApplicationName; the metadata entries go into the manifest's application element.
    /// </summary>
    [Application(Name = ApplicationName)]
    [MetaData("com.facebook.sdk.ApplicationId", Value = "@string/facebook_app_id")]
    [MetaData("com.facebook.sdk.ClientToken", Value = "@string/facebook_client_token")]
    [MetaData("io.branch.sdk.auto_link_disable", Value = "false")]
    public class DroidApplication : Application, IDroidApplication, IDroidMemoryUIThreadEventsSource, IDeviceOrientationProvider, IDroidSharedPreferencesProvider
    {
        private const string ApplicationName = "mobile.droid.mirinex.infrastructure.DroidApplication";

        /// <summary>
        /// Static, and null until InitializeBootstrapper finishes; LogIt checks it to choose where
        /// messages go.
        /// </summary>
        private static ILogger _logger;
        private IContainer _container;
        /// <summary>
        /// Raw display rotation last seen; SetOrientation maps it to a DeviceOrientation.
        /// </summary>
        private SurfaceOrientation _lastOrientation;
        private IWindowManager _windowManager;
        
        /// <summary>
        /// Constructor the Android runtime uses to create the managed peer of the Java object; it
        /// only logs.
        /// </summary>
        protected DroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            LogIt("ctor");
        }

        public event Action<DeviceOrientation> OrientationChanged;

        public event Action MildMemoryCleanupRequired;
        public event Action FullMemoryCleanupRequired;

        private DeviceOrientation? _orientation;

        public DeviceOrientation? Orientation
        {
            get => _orientation;
            // Equal values are ignored, so listeners fire only on a real Portrait/Landscape
            // switch. For example, Rotation0 to Rotation180 maps Portrait to Portrait and raises
            // nothing. The first call from OnCreate moves the value away from null, so it raises
            // once at startup.
            private set
            {
                if (_orientation == value)
                {
                    return;
                }

                _orientation = value;
            
                // Listeners run later on the main-thread dispatcher and read _orientation at that
                // time, not the value set here.
                RootResolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(
                    () => OrientationChanged.Raise(_orientation.NotNull()));
            }
        }

        public override void OnCreate()
        {
            LogIt("OnCreate");

            // Both timers start before base.OnCreate, so the measurement covers everything from
            // here on.
            TimeFromStartService.Instance.Start();
            InitializePerformanceMeasure();

            base.OnCreate();
            _windowManager = Context.GetSystemService(WindowService).JavaCast<IWindowManager>();
            // Gives UpdateOrientation a baseline rotation to compare later configuration changes
            // against.
            _lastOrientation = _windowManager.DefaultDisplay.Rotation;

            InitializeStatic();

            InitializeBootstrapper();

            AppCompatDelegate.CompatVectorFromResourcesEnabled = true;
            LogIt("OnCreate completed");

            // Runs after InitializeBootstrapper; the Orientation setter resolves
            // IMainThreadDispatcher from RootResolver.
            SetOrientation();
        }

        private static void InitializePerformanceMeasure()
        {
            // The real measurer is used only when test tools are shown; otherwise the dummy is
            // used.
            IPerformanceMeasurer measurer = DroidBuildConfiguration.Instance.ShowTestTools
                ? new PerformanceMeasurer()
                : new DummyPerformanceMeasurer();
            
            StartupPerformanceService.InitializeIfNeeded(measurer);
            StartupPerformanceService.Instance.Start();
        }

        private void InitializeStatic()
        {
            // The qualified name is needed because the inherited ApplicationContext property hides
            // the static class of the same name here.
            Infrastructure.ApplicationContext.Initialize(ApplicationContext);
            TestTools.Initialize(DroidBuildConfiguration.Instance.ShowTestTools);

            // Without display metrics, ScaleExtensions.Initialize is not called at all.
            if (Resources?.DisplayMetrics != null)
            {
                ScaleExtensions.Initialize(Resources.DisplayMetrics.Density);
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            LogIt("OnConfigurationChanged changed");

            base.OnConfigurationChanged(newConfig);

            UpdateOrientation();
        }

        private void UpdateOrientation()
        {
            var newOrientation = _windowManager.NotNull().DefaultDisplay.NotNull().Rotation;
            
            // Only rotation changes matter here; any other configuration change returns early.
            if (newOrientation == _lastOrientation)
            {
                return;
            }

            _lastOrientation = newOrientation;

            LogIt("OnConfigurationChanged orientation changed");

            // Mild cleanup is requested only while the app is in the foreground, and on every
            // rotation change, even 0 to 180 where Orientation stays Portrait.
            if (RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>().IsActive)
            {
                MildMemoryCleanupRequired.Raise();
            }

            SetOrientation();
        }

        private void SetOrientation()
        {
            // Rotations of 0 and 180 degrees give Portrait, and 90 and 270 give Landscape; any
            // other value throws.
            switch (_lastOrientation)
            {
                case SurfaceOrientation.Rotation0:
                case SurfaceOrientation.Rotation180:
                    Orientation = DeviceOrientation.Portrait;
                    break;
                
                case SurfaceOrientation.Rotation90:
                case SurfaceOrientation.Rotation270:
                    Orientation = DeviceOrientation.Landscape;
                    break;
                
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override void OnTrimMemory(TrimMemory level)
        {
            LogIt($"===== ON TRIM MEMORY {level} =====");

            base.OnTrimMemory(level);

            // Fire-and-forget, so the callback returns at once while the async work waits for the
            // root resolver.
            SignalOnTrimMemoryAsync(level).IgnoreResult();
        }

        private async Task SignalOnTrimMemoryAsync(TrimMemory level)
        {
            // Trims that arrive during startup are handled once RootResolver is initialized.
            await RootResolver.InitializedTask;
            
            // Full cleanup runs when the app is in the foreground, or when the level is UiHidden
            // (the UI has just become invisible). For example, Background while inactive raises
            // nothing but is still recorded below.
            if (RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>().IsActive ||
                level == TrimMemory.UiHidden)
            {
                FullMemoryCleanupRequired.Raise();
            }

            IMainThreadDispatcher mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();

            // Every trim level is recorded on the main thread, whatever the cleanup decision
            // above.
            await mainThreadDispatcher.ExecuteAsync(
                () => RootResolver.Instance.Resolve<ITrimMemoryStatusService>().RegisterEvent(ToDomain(level)));
        }

        /// <summary>
        /// Translates each Android trim level one to one into the domain enum; an unknown level
        /// throws, which faults the task started in OnTrimMemory.
        /// </summary>
        private static MemoryTrimEventType ToDomain(TrimMemory level)
        {
            switch (level)
            {
                case TrimMemory.Background: return MemoryTrimEventType.Background;
                case TrimMemory.Complete: return MemoryTrimEventType.Complete;
                case TrimMemory.Moderate: return MemoryTrimEventType.Moderate;
                case TrimMemory.RunningCritical: return MemoryTrimEventType.RunningCritical;
                case TrimMemory.RunningLow: return MemoryTrimEventType.RunningLow;
                case TrimMemory.RunningModerate: return MemoryTrimEventType.RunningModerate;
                case TrimMemory.UiHidden: return MemoryTrimEventType.UiHidden;
                default: throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        /// <summary>
        /// Before the class logger exists (the constructor, and OnCreate up to the bootstrapper),
        /// messages go to the Android log under the tag DroidApplication.
        /// </summary>
        private void LogIt(string message)
        {
            if (_logger == null)
            {
                Log.WriteLine(LogPriority.Debug, "DroidApplication", message);
            }
            else
            {
                _logger?.Info(message);
            }
        }

        private void InitializeBootstrapper()
        {
            LogIt("InitializeBootstrapper");

            // The root container is built with this application passed in, and the root
            // bootstrapper is then resolved with the MvvmCross setup supplied as an MvxSetup
            // parameter.
            IBootstrapperRootContainerFactory bootstrapperRootContainerFactory = new DroidRootContainerFactory(this);
            _container = bootstrapperRootContainerFactory.Create();

            Setup setup = new Setup();

            LogIt("Resolve bootstrapper");
            IRootBootstrapper rootBootstrapper = _container.Resolve<IRootBootstrapper>(Parameter.From<MvxSetup>(setup));

            LogIt("Initialize bootstrapper");
            rootBootstrapper.StartInitialization();

            // The class logger is taken only after StartInitialization, so all earlier messages
            // use the Android log.
            _logger = LoggerFactory.GetClassLogger("DroidApplication");
        }
    }
}
