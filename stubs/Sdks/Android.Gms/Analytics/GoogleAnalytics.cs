// Stand-in for Google Analytics (Play services): hands out trackers that write hits to the log.
using Android.Content;
using Sdks;

namespace Android.Gms.Analytics
{
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        private static readonly GoogleAnalytics _instance = new GoogleAnalytics();

        private GoogleAnalytics()
        {
        }

        public static GoogleAnalytics GetInstance(Context context) => _instance;

        public void SetLocalDispatchPeriod(int seconds) => SdkLog.Write("GoogleAnalytics", $"dispatch period {seconds} s; hits are written at once");

        public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
    }
}
