// Stand-in for AppsFlyer: start and listeners are written to the log; no attribution data and no device id.
using Android.App;
using Android.Content;
using Sdks;

namespace Com.Appsflyer
{
    public sealed class AppsFlyerLib : Java.Lang.Object
    {
        private const string Tag = "AppsFlyer";

        private AppsFlyerLib()
        {
        }

        public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();

        public void SetDebugLog(bool enabled) => SdkLog.Write(Tag, $"debug log: {enabled}");

        public void Start(Application application, string key) => SdkLog.Write(Tag, "start: no attribution server here");

        public void RegisterConversionListener(Context context, IAppsFlyerConversionListener listener)
        {
            SdkLog.Write(Tag, $"conversion listener registered: {listener?.GetType().Name}");
        }

        public string GetAppsFlyerUID(Context context) => null;
    }
}
