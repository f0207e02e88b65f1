// Stand-in for Facebook's AppEventsLogger: events are written to the log.
using Android.Content;
using Android.OS;
using Sdks;

namespace Xamarin.Facebook.AppEvents
{
    public sealed class AppEventsLogger : Java.Lang.Object
    {
        private AppEventsLogger()
        {
        }

        /// <summary>
        /// The context is ignored here, while Facebook's NewLogger reads the app's settings from
        /// it.
        /// </summary>
        public static AppEventsLogger NewLogger(Context context) => new AppEventsLogger();

        public void LogEvent(string eventName, Bundle parameters)
        {
            SdkLog.Write("FacebookAppEvents", $"event {eventName} {SdkLog.Format(parameters)}");
        }
    }
}
