// Stand-in for Firebase Remote Config: no server, so a key answers the default it was given, else "".
using System.Collections.Generic;
using Sdks;
using GmsTask = Android.Gms.Tasks.Task;

namespace Firebase.RemoteConfig
{
    public sealed class FirebaseRemoteConfig : Java.Lang.Object
    {
        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();

        private FirebaseRemoteConfig()
        {
        }

        public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig();

        /// <summary>
        /// The settings are ignored here, while Firebase applies them, such as the minimum fetch
        /// interval.
        /// </summary>
        public GmsTask SetConfigSettingsAsync(FirebaseRemoteConfigSettings settings) => GmsTask.Completed(null);

        public GmsTask SetDefaultsAsync(IDictionary<string, Java.Lang.Object> defaults)
        {
            lock (_defaults)
            {
                foreach (var pair in defaults)
                {
                    _defaults[pair.Key] = pair.Value?.ToString();
                }
            }

            return GmsTask.Completed(null);
        }

        public string GetString(string key)
        {
            lock (_defaults)
            {
                return _defaults.TryGetValue(key, out var value) && value != null ? value : string.Empty;
            }
        }

        public System.Threading.Tasks.Task FetchAsync(long minimumFetchIntervalInSeconds)
        {
            SdkLog.Write("RemoteConfig", "fetch: no server here, defaults stay");
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public GmsTask Activate() => GmsTask.Completed(false);
    }
}
