/*
 * Handles StrictMode thread-policy violations. Violations without a stack trace, or whose
 * description contains an ignored fragment, are dropped. The rest are logged as warnings and shown
 * in a message box on the main thread once the app is initialized.
 */
using System.Linq;
using Android.OS;
using Android.OS.Strictmode;
using Android.Runtime;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation
{
    public class UIThreadPolicyViolationListener : Java.Lang.Object, StrictMode.IOnThreadViolationListener
    {
        /// <summary>
        /// Substrings matched against the violation's ToString; a match suppresses both the log
        /// entry and the dialog. Holds one fragment.
        /// </summary>
        private static readonly string[] _ignoredMessages = {"com.segment.analytics.SegmentIntegration"};

        private static ILogger Logger => LoggerFactory.GetClassLogger(nameof(UIThreadPolicyViolationListener));

        public void OnThreadViolation(Violation v)
        {
            // A null violation, or one with no stack trace, is ignored silently.
            if (v?.StackTrace == null)
                return;
            var description = v.ToString();
            // string.Contains compares ordinally and case-sensitively, so the fragment must appear
            // exactly as written.
            if (_ignoredMessages.Any(description.Contains))
                return;
            LogAndSendToCBraltar(v);
            ShowDialog(description);
        }

        private static void ShowDialog(string message)
        {
            // The message box task is not awaited, so the listener returns without waiting for the
            // user.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(
                () => Resolver.Instance.Resolve<IDialogService>().ShowMessageBoxAsync(
                    "UI thread policy violation Detected",
                    "Error was sent to cBraltar:\n" + message,
                    LocalizedStrings.MobileStrings.OK,
                    PublicCancellationToken.None),
                PublicCancellationToken.None);
        }

        private static void LogAndSendToCBraltar(Violation v)
        {
            // The violation object itself is passed to Warn; how it is rendered is up to the
            // logger.
            Logger.Warn(v);
        }
    }
}
