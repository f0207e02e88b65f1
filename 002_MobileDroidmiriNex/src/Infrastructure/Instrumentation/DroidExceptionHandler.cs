/*
 * Android layer of the app's exception handling, built on the shared MobileExceptionHandler. It
 * hooks Android's unhandled-exception event and enables Crashlytics collection. It records
 * reported exceptions in Crashlytics with the build revision and writes Java exceptions in Java
 * format to the log. When the base handler finishes, it posts an error dialog to the application's
 * synchronization context. The app is killed once the user taps OK, or at once if no usable
 * activity exists or the dialog cannot be shown. The logger and activity provider are created
 * lazily, on first use.
 */
using System;
using Android.Runtime;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Threading.Asserts;
using Firebase.Crashlytics;
using Java.Lang;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Services;
using MainActivity = Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Infrastructure.Instrumentation;
using Mobile.ViewModels.Services.Dialogs;
using Application = Android.App.Application;
using Exception = System.Exception;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidExceptionHandler : MobileExceptionHandler
    {
        private static readonly Lazy<ILogger> _logger =
            new Lazy<ILogger>(() => LoggerFactory.GetClassLogger(nameof(DroidExceptionHandler)));

        /// <summary>
        /// Resolved from the container only when the error dialog is first posted.
        /// </summary>
        private static readonly Lazy<MainActivity.IUIThreadMainActivityProvider> _activityProvider =
            new Lazy<MainActivity.IUIThreadMainActivityProvider>(() =>
                Resolver.Instance.Resolve<MainActivity.IUIThreadMainActivityProvider>());

        public DroidExceptionHandler(ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService)
            : base(currentDomainUnhandledExceptionService, DroidBuildConfiguration.Instance)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Sends exceptions that Android raises for managed code into the same Handle path as
            // other unhandled exceptions.
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentOnUnhandledExceptionRaiser;
            // Enabling Crashlytics collection is wrapped in the startup performance measurement.
            StartupPerformanceService.Instance.Measure(InitializeCrashlytics);
        }

        private static void InitializeCrashlytics()
        {
            FirebaseCrashlytics.Instance.SetCrashlyticsCollectionEnabled(true);
        }

        protected override void ReportExceptionToOtherCrashSystems(string exceptionId, Exception exception)
        {
            base.ReportExceptionToOtherCrashSystems(exceptionId, exception);

            var crashlytics = FirebaseCrashlytics.Instance;
            // Tags the report with the build revision so each crash can be matched to its build.
            crashlytics.SetCustomKey("Revision Number", DroidBuildConfiguration.Instance.RevisionNumber);
            // Throwable.FromException wraps the managed exception as a Java throwable, which is
            // the type Crashlytics records.
            crashlytics.RecordException(Throwable.FromException(exception));
            WaitUntilReportWillBeSent();
        }

        protected override bool IsExceptionIgnorable(Exception exception)
        {
            // An exception is ignorable if either the shared rules or the Android-specific
            // detector says so.
            return base.IsExceptionIgnorable(exception) || DroidIgnorableExceptionDetector.IsExceptionIgnorable(exception);
        }

        private static void WaitUntilReportWillBeSent()
        {
            // For some reason you need to wait for a while for the report to be sent.
            // Otherwise there is no guarantee that it will be delivered
            Thread.Sleep(millis: 1000);
        }

        private void AndroidEnvironmentOnUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs raiseThrowableEventArgs)
        {
            Handle(raiseThrowableEventArgs.Exception);
        }

        protected override void ExtraLogIfExceptionIsPlatformSpecific(Exception exception)
        {
            base.ExtraLogIfExceptionIsPlatformSpecific(exception);
            // Only Java throwables get this extra warning, formatted by JavaExceptionFormatter.
            if (exception is Throwable javaException)
            {
                var javaExceptionString = JavaExceptionFormatter.Format(javaException);
                _logger.Value.Warn(javaExceptionString);
            }
        }

        protected override void OnHandleFinished()
        {
            // Handling ends with the app being killed; the dialog only delays that until the user
            // confirms.
            ShowErrorDialog(KillApplication);
        }

        private static void ShowErrorDialog(Action dialogHandler)
        {
            // Posted to the application's synchronization context, so the dialog is built there no
            // matter which thread raised the exception.
            Application.SynchronizationContext.Post(
                _ =>
                {
                    var activity = _activityProvider.Value.MainActivity;
                    #pragma warning disable CA1416 // This call site is reachable on all platforms. 'Activity.IsDestroyed' is unsupported on: 'android' 30.0 and later
                    // A missing, finishing or destroyed activity cannot host a dialog, so the app
                    // is killed straight away.
                    if (activity == null || activity.IsFinishing || activity.IsDestroyed)
                    {
                        dialogHandler();
                        return;
                    }

                    try
                    {
                        // Not cancelable, so the dialog can only be left through the OK button,
                        // which kills the app.
                        new global::Android.App.AlertDialog.Builder(activity)
                            .SetTitle(LocalizedStrings.MobileStrings.Error_WithExclamationPoint)
                            .SetMessage(LocalizedStrings.MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication)
                            .SetCancelable(false)
                            .SetPositiveButton(LocalizedStrings.MobileStrings.OK, (sender, args) => dialogHandler())
                            .Create()
                            .Show();
                    }
                    catch (Exception e)
                    {
                        // If showing the dialog throws, the failure is logged and the app is still
                        // killed.
                        _logger.Value.Warn(e, "Failed to show exception dialog");
                        dialogHandler();
                    }
                    #pragma warning restore CA1416
                },
                null);
        }

        private static void KillApplication()
        {
            // The kill is delegated to IKillApplicationService, resolved at call time.
            Resolver.Instance.Resolve<IKillApplicationService>().KillApplication();
        }
    }
}
