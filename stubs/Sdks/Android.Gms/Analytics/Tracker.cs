// Stand-in for Google Analytics' Tracker: each hit is written to the log.
using System.Collections.Generic;
using Sdks;

namespace Android.Gms.Analytics
{
    /// <summary>
    /// Send logs each hit instead of dispatching it to Google Analytics.
    /// </summary>
    public sealed class Tracker : Java.Lang.Object
    {
        private readonly string _trackingId;
        private string _screenName;

        internal Tracker(string trackingId)
        {
            _trackingId = trackingId;
        }

        public void SetScreenName(string screenName) => _screenName = screenName;

        public void Send(IDictionary<string, string> hit)
        {
            SdkLog.Write("GoogleAnalytics", $"{_trackingId} screen={_screenName} {SdkLog.Format(hit)}");
        }
    }
}
