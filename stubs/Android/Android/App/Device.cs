// The stand-in device: runs the main looper, creates the Application, drives activities and windows, delivers input and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public static partial class Device
    {
        private static readonly List<Activity> _activities = new List<Activity>();
        private static readonly List<Window> _dialogWindows = new List<Window>();
        private static readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();
        private static bool _traversalScheduled;
        private static string _launcherName;

        /// <summary>The app's Resources folder; by default the ANDROID_APP_RESOURCES variable, else Resources beside the program.</summary>
        public static string ResourcesPath { get; set; }

        public static string PackageName { get; private set; } = "app";

        /// <summary>The version the app's package reports (AndroidManifest's versionName when there is one).</summary>
        public static string VersionName { get; set; } = "1.0";

        internal static Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        internal static ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>The app's data folder on the device, kept between starts: the ANDROID_DEVICE_DATA variable, else one in the temp folder.</summary>
        internal static string DataPath
        {
            get
            {
                var path = System.Environment.GetEnvironmentVariable("ANDROID_DEVICE_DATA");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "android-device", PackageName) : path;
            }
        }

        internal static Java.IO.File CacheDir
        {
            get
            {
                var path = Path.Combine(DataPath, "cache");
                Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }

        public static Application Application { get; private set; }

        public static Activity CurrentActivity => _activities.LastOrDefault(a => !a.IsFinishing) ?? _activities.LastOrDefault();

        public static View FocusedView { get; private set; }

        internal static ResourceTable Table { get; private set; }

        internal static Resources Resources { get; private set; }

        internal static Resources.Theme Theme { get; private set; }

        internal static Handler MainHandler { get; private set; }

        internal static System.Threading.SynchronizationContext MainSynchronizationContext => Looper.MainSynchronizationContext;

        internal static Context CurrentContext => (Context)CurrentActivity ?? Application;

        /// <summary>The phone's locale, applied to the app's culture at start as Xamarin.Android does.</summary>
        public static CultureInfo PhoneLocale { get; } = CultureInfo.GetCultureInfo("en-US");

        /// <summary>Starts the main thread, creates the application of the given type there and calls its OnCreate.</summary>
        public static void Start(Type applicationType)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = PhoneLocale;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = PhoneLocale;
            Java.Util.Locale.Default = new Java.Util.Locale(PhoneLocale.TwoLetterISOLanguageName);
            Android.OS.LocaleList.Default = new Android.OS.LocaleList(Java.Util.Locale.Default);
            using var ready = new ManualResetEventSlim();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                Looper.PrepareMainLooper();
                MainHandler = new Handler(Looper.MainLooper);
                try
                {
                    LoadResources(applicationType.Assembly);
                    Application = (Application)Create(applicationType);
                    Application.Attach(new DeviceContext());
                    Application.OnCreate();
                }
                catch (Exception e)
                {
                    failure = e;
                }

                ready.Set();
                Looper.Loop();
            })
            {
                Name = "main",
                IsBackground = true,
            };
            thread.Start();
            ready.Wait();
            if (failure != null)
            {
                throw new InvalidOperationException("The application failed to start", failure);
            }

            WaitIdle();
        }

        /// <summary>The launcher activity: the manifest's MAIN/LAUNCHER activity, else the one marked [Activity(MainLauncher = true)].</summary>
        public static Type LauncherActivity =>
            (_launcherName == null ? null : LayoutInflater.FindType(_launcherName))
            ?? LayoutInflater.SafeTypes(Application.GetType().Assembly).FirstOrDefault(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).OfType<ActivityAttribute>().Any(a => a.MainLauncher));

        /// <summary>Starts the launcher activity, as tapping the app's icon does.</summary>
        public static void StartLauncher() => StartActivity(LauncherActivity ?? throw new InvalidOperationException("The app has no launcher activity"));

        /// <summary>Starts an activity of the given type through its lifecycle, as the launcher does.</summary>
        public static void StartActivity(Type activityType) =>
            Invoke(() => StartActivity(new Intent(Application, activityType).SetAction(Intent.ActionMain).AddFlags(ActivityFlags.NewTask), null, -1));

        /// <summary>The screen's rotation; portrait (0) at start.</summary>
        public static SurfaceOrientation Rotation { get; private set; } = SurfaceOrientation.Rotation0;

        /// <summary>Turns the screen and tells the application of the configuration change, as Android does.</summary>
        public static void Rotate(SurfaceOrientation rotation)
        {
            Rotation = rotation;
            Invoke(() => Application.OnConfigurationChanged(Application.Resources.Configuration));
        }

        /// <summary>Runs the action on the main thread (what it throws goes to the app's unhandled-exception handler, as on Android), then waits until the main looper is idle.</summary>
        public static void Invoke(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
                return;
            }

            using (var done = new ManualResetEventSlim())
            {
                MainHandler.Post(() =>
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            WaitIdle();
        }

        /// <summary>Waits until no work has been due on the main looper for 100 ms (at most the given time).</summary>
        public static void WaitIdle(int timeoutMillis = 3000)
        {
            var deadline = System.Environment.TickCount64 + timeoutMillis;
            var idleSince = 0L;
            while (System.Environment.TickCount64 < deadline)
            {
                if (Looper.MainLooper.IsIdle(50))
                {
                    idleSince = idleSince == 0 ? System.Environment.TickCount64 : idleSince;
                    if (System.Environment.TickCount64 - idleSince >= 100)
                    {
                        return;
                    }
                }
                else
                {
                    idleSince = 0;
                }

                Thread.Sleep(10);
            }
        }

        internal static void LoadResources(Assembly appAssembly)
        {
            var path = ResourcesPath ?? System.Environment.GetEnvironmentVariable("ANDROID_APP_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(path))
            {
                Android.Util.Log.Warn("Device", $"No resources folder at {path}; set Device.ResourcesPath or ANDROID_APP_RESOURCES");
            }

            Table = new ResourceTable(appAssembly, Directory.Exists(path) ? path : null);
            Resources = new Resources(Table);
            var manifest = Table.Directory == null ? null : Path.Combine(Table.Directory, "..", "AndroidManifest.xml");
            if (manifest != null && File.Exists(manifest))
            {
                var root = XDocument.Load(manifest).Root;
                PackageName = (string)root.Attribute("package") ?? PackageName;
                VersionName = root.Attributes().FirstOrDefault(a => a.Name.LocalName == "versionName")?.Value ?? VersionName;
                var theme = root.Element("application")?.Attributes().FirstOrDefault(a => a.Name.LocalName == "theme");
                _launcherName = root.Element("application")?.Elements("activity")
                    .FirstOrDefault(a => a.Descendants("category").Any(c => c.Attributes().Any(n => n.Value == Intent.CategoryLauncher)))
                    ?.Attributes().FirstOrDefault(a => a.Name.LocalName == "name")?.Value;
                Theme = new Resources.Theme(theme?.Value);
                ReadManifestActivities(root.Element("application"));
            }

            Theme ??= new Resources.Theme(LayoutInflater.SafeTypes(appAssembly)
                .SelectMany(t => t.GetCustomAttributes(false))
                .Select(a => (a as ApplicationAttribute)?.Theme ?? ((a as ActivityAttribute)?.MainLauncher == true ? ((ActivityAttribute)a).Theme : null))
                .FirstOrDefault(t => t != null));
        }

        internal static object Create(Type type)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return type.GetConstructor(flags, Type.EmptyTypes) != null
                ? Activator.CreateInstance(type, true)
                : Activator.CreateInstance(type, flags, null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
        }

        internal static Java.Lang.Object GetSystemService(Context context, string name)
        {
            if (name == Context.LayoutInflaterService)
            {
                return LayoutInflater.FromDevice(context);
            }

            lock (_services)
            {
                if (!_services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        Context.InputMethodService => new Views.InputMethods.InputMethodManager(),
                        Context.WindowService => new DeviceWindowManager(),
                        Context.AlarmService => new AlarmManager(),
                        Context.NotificationService => new NotificationManager(),
                        Context.ConnectivityService => new Android.Net.ConnectivityManager(),
                        _ => null,
                    };
                    _services[name] = service;
                }

                return service;
            }
        }


        internal static void Focus(View view)
        {
            var old = FocusedView;
            FocusedView = view;
            old?.SetFocused(false);
            view?.SetFocused(true);
        }

        internal static void ScheduleTraversal()
        {
            if (_traversalScheduled || MainHandler == null)
            {
                return;
            }

            _traversalScheduled = true;
            MainHandler.Post(PerformTraversal);
        }

        private static void PerformTraversal()
        {
            _traversalScheduled = false;
            var metrics = Resources.DisplayMetrics;
            foreach (var window in Windows().ToArray())
            {
                var decor = window.DecorView;
                decor.Measure(
                    View.MeasureSpec.MakeMeasureSpec(metrics.WidthPixels, MeasureSpecMode.Exactly),
                    View.MeasureSpec.MakeMeasureSpec(metrics.HeightPixels, MeasureSpecMode.Exactly));
                decor.Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
            }

            ViewTreeObserver.DispatchGlobalLayout();
        }

        internal static IEnumerable<Window> Windows()
        {
            var activity = _activities.LastOrDefault(a => a.State == Activity.ActivityState.Resumed);
            if (activity?.Window != null)
            {
                yield return activity.Window;
            }

            foreach (var window in _dialogWindows)
            {
                yield return window;
            }
        }

        internal static void AddWindow(Window window)
        {
            _dialogWindows.Add(window);
            window.DecorView.DispatchAttachedToWindow();
            window.DecorView.RequestLayout();
        }

        internal static void RemoveWindow(Window window)
        {
            if (_dialogWindows.Remove(window))
            {
                window.DecorView.DispatchDetachedFromWindow();
            }
        }
    }
}
