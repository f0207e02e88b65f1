// Stand-in for android.provider.Settings: the device's id and default notification sound.
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            private const string DeviceAndroidId = "5d0b9a1e7c3f2a41";

            /// <summary>
            /// The resolver is ignored: only AndroidId yields a value, a fixed one, and every other
            /// name gives null.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? DeviceAndroidId : null;
        }

        public static class System
        {
            public static Android.Net.Uri DefaultNotificationUri { get; } = Android.Net.Uri.Parse("content://settings/system/notification_sound");
        }
    }
}
