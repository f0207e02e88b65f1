/*
 * Log target that appends each rendered log message to the Firebase Crashlytics log, which is
 * attached to later crash reports. Failures from Crashlytics are swallowed unless test tools are
 * enabled; then they are rethrown, wrapped.
 */
using System;
using Core.Framework.Extension.Exceptions;
using Firebase.Crashlytics;
using Mobile.Infrastructure.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidCrashlyticsLogTarget: ILogEventsTarget
    {
        private readonly bool _areTestToolsEnabled;

        public DroidCrashlyticsLogTarget(bool areTestToolsEnabled)
        {
            _areTestToolsEnabled = areTestToolsEnabled;
        }


        /// <summary>
        /// The Crashlytics instance is fetched on the first log event, not at construction.
        /// </summary>
        private readonly Lazy<FirebaseCrashlytics> _crashlyticsLazy =
            new Lazy<FirebaseCrashlytics>(() => FirebaseCrashlytics.Instance);


        private FirebaseCrashlytics Crashlytics => _crashlyticsLazy.Value;

        public void OnLogEvent(RenderedLogEvent newLogEvent)
        {
            try
            {
                Crashlytics.Log(newLogEvent.FormattedMessage);
            }
            catch (Exception e)
            {
                // With test tools off, a failure here is dropped so logging cannot crash the app.
                // With them on, it surfaces wrapped in FailOnlyIfTestToolsEnabledException.
                if (_areTestToolsEnabled)
                    throw new FailOnlyIfTestToolsEnabledException(e);
            }
        }
    }
}
