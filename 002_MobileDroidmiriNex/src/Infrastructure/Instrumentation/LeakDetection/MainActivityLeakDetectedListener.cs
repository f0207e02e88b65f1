/*
 * Handles StrictMode VM violations, which here come from the instance-limit leak checks. It logs
 * the violation message at Info level, then logs a "Leak detected" error. It then asks the
 * resolver to show a "Leak Detected" message box containing that message on the main thread once
 * the app is initialized.
 */
using Android.OS;
using Android.OS.Strictmode;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class MainActivityLeakDetectedListener : Java.Lang.Object, StrictMode.IOnVmViolationListener
    {
        /// <summary>
        /// Fetched from the factory on every access rather than cached.
        /// </summary>
        private static ILogger Logger => LoggerFactory.GetClassLogger(nameof(MainActivityLeakDetectedListener));

        public void OnVmViolation(Violation v)
        {
            LogAndSendToCBraltar(v.LocalizedMessage);
            ShowDialog(v.LocalizedMessage);
        }

        private static void ShowDialog(string message)
        {
            // The box is handed to ExecuteInMainThreadWhenInitialized, and the task returned by
            // ShowMessageBoxAsync is not awaited, so the listener does not wait for the user.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(
                () => Resolver.Instance.Resolve<IDialogService>().ShowMessageBoxAsync(
                    "Leak Detected",
                    "Error was sent to cBraltar:\n" + message,
                    LocalizedStrings.MobileStrings.OK,
                    PublicCancellationToken.None),
                PublicCancellationToken.None);
        }

        private static void LogAndSendToCBraltar(string message)
        {
            if (Logger != null)
            {
                Logger.Info(message);
                Logger.Error("Leak detected");
            }
            else
            {
                // Fallback that writes straight to logcat at Debug priority when no logger is
                // available.
                Log.WriteLine(LogPriority.Debug, nameof(MainActivityLeakDetectedListener), message);
            }
        }
    }
}
