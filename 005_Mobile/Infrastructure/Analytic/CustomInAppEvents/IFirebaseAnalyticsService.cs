using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    /// <summary>
    /// Sends in-app events to Firebase Analytics.
    /// </summary>
    public interface IFirebaseAnalyticsService
    {
        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
