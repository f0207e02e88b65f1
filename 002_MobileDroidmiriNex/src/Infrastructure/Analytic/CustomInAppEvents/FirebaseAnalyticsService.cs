/*
 * Logs each custom event with its parameters and forwards it to Firebase Analytics, converting the
 * string dictionary to a Bundle.
 */
using System;
using Android.App;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.Analytics;
using Mobile.Droid.miriNex.Extensions;
using static System.String;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents
{
    public class FirebaseAnalyticsService : Mobile.Infrastructure.Analytic.CustomInAppEvents.IFirebaseAnalyticsService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirebaseAnalyticsService));

        private readonly FirebaseAnalytics _analytics;

        public FirebaseAnalyticsService()
        {
            // The Firebase instance is taken once from the application context and reused for
            // every event.
            _analytics = FirebaseAnalytics.GetInstance(Application.Context);
        }


        public void LogEvent(string eventName, System.Collections.Generic.Dictionary<string, string> data)
        {
            // Join formats each KeyValuePair with its own ToString, so {a: 1, b: 2} logs as "[a,
            // 1];[b, 2]".
            var dataMessage = Join(";", data);
            _logger.Info($"Event: {eventName} Parameters: {dataMessage}");
            _analytics.LogEvent(eventName, data.ToBundle());
        }
    }
}
