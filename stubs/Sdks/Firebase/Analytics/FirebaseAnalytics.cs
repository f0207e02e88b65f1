// Stand-in for Firebase Analytics: events are written to the log.
using Android.Content;
using Android.OS;
using Sdks;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        private static readonly FirebaseAnalytics _instance = new FirebaseAnalytics();

        private FirebaseAnalytics()
        {
        }

        public static FirebaseAnalytics GetInstance(Context context) => _instance;

        public void LogEvent(string name, Bundle parameters)
        {
            // Only logged; Firebase would queue the event for upload.
            SdkLog.Write("FirebaseAnalytics", $"event {name} {SdkLog.Format(parameters)}");
        }
    }
}
