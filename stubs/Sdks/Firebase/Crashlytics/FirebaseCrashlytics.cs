// Stand-in for Firebase Crashlytics: breadcrumbs, keys and reports are written to the log.
using Sdks;

namespace Firebase.Crashlytics
{
    public sealed class FirebaseCrashlytics : Java.Lang.Object
    {
        private const string Tag = "Crashlytics";

        private FirebaseCrashlytics()
        {
        }

        public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics();

        public void Log(string message) => SdkLog.Write(Tag, message);

        public void SetCrashlyticsCollectionEnabled(bool enabled) => SdkLog.Write(Tag, $"collection enabled: {enabled}");

        public void SetCustomKey(string key, string value) => SdkLog.Write(Tag, $"key {key}={value}");

        /// <summary>
        /// Only logged; Crashlytics would store a non-fatal report for upload.
        /// </summary>
        public void RecordException(Java.Lang.Throwable throwable) => SdkLog.Write(Tag, $"exception: {throwable}");
    }
}
