/*
 * Reads string values from Firebase Remote Config and fetches fresh values in the background. When
 * Google Play services are unavailable, nothing is fetched and reads return empty strings. The
 * constructor applies default settings and keeps the resulting task. FetchConfigAsync first waits
 * for network access if there is none, then awaits that settings task. It then fetches with a
 * cache expiry of 24 hours (0 on local builds) and activates the result. GetStringValue reads the
 * active values and falls back to an empty string.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Extensions;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.RemoteConfig;
using Java.Lang;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Infrastructure.AbTesting;
using Mobile.Infrastructure.Network;
using Xamarin.Essentials;
using Exception = System.Exception;

namespace Mobile.Droid.miriNex.AbTesting
{
    public class FirebaseRemoteConfigService : IFirebaseRemoteConfigService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirebaseRemoteConfigService));
        /// <summary>
        /// Null when Google Play services were unavailable at construction, so each use checks
        /// availability or null first.
        /// </summary>
        private readonly Firebase.RemoteConfig.FirebaseRemoteConfig _firebaseRemoteConfig;
        /// <summary>
        /// Result of applying the settings. FetchConfigAsync waits for it so the fetch starts only
        /// after the settings are in place. Null when Play services are unavailable.
        /// </summary>
        private readonly Android.Gms.Tasks.Task _firebaseRemoteConfigInitializationTask;
        /// <summary>
        /// Cache expiry passed to FetchAsync: 24 h × 3600 = 86400 seconds.
        /// </summary>
        private readonly int _cacheExpirationInSeconds = (int)TimeSpan.FromHours(24).TotalSeconds;

        public FirebaseRemoteConfigService()
        {
            if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
            {
                // Local builds use an expiry of 0, so a fetch does not reuse cached values.
                if (DroidBuildConfiguration.Instance.IsLocalBuild)
                {
                    _cacheExpirationInSeconds = 0;
                }

                _firebaseRemoteConfig = Firebase.RemoteConfig.FirebaseRemoteConfig.Instance;
                FirebaseRemoteConfigSettings firebaseRemoteConfigSettings = new FirebaseRemoteConfigSettings.Builder()
                    .Build();
                _firebaseRemoteConfigInitializationTask =
                    _firebaseRemoteConfig.SetConfigSettingsAsync(firebaseRemoteConfigSettings);
            }
        }

        public string GetStringValue(string key)
        {
            // Returned unchanged when Play services are missing, the config object is null or
            // GetString yields null.
            string value = string.Empty;
            if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
            {
                string stringValue = _firebaseRemoteConfig?.GetString(key);
                if (stringValue != null)
                {
                    value = stringValue;
                }
            }

            _logger.Info($"GetStringValue with key: {key} - {value}");
            return value;
        }

        /// <summary>
        /// Being async void, callers cannot await it or observe its exceptions, so every failure is
        /// caught and logged as a warning here.
        /// </summary>
        public async void FetchConfigAsync()
        {
            try
            {
                if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
                {
                    // When offline, this can wait indefinitely for initialization and a later
                    // connection before the fetch proceeds.
                    await HasInternetConnection();

                    if (_firebaseRemoteConfig == null)
                    {
                        return;
                    }

                    _logger.Info("Wait for firebase settings initialization");
                    await _firebaseRemoteConfigInitializationTask.AsAsync();
                    _logger.Info("Start fetching remote configuration");
                    await _firebaseRemoteConfig.FetchAsync(_cacheExpirationInSeconds);
                    // Activate makes the fetched values visible to GetString. Its task is only
                    // logged, not awaited.
                    Android.Gms.Tasks.Task activateTask = _firebaseRemoteConfig.Activate();
                    _logger.Info($"Finish fetching remote configuration. Activate: {activateTask}");
                }
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Fetching configuration failed");
            }
        }

        /// <summary>
        /// Completes at once when Connectivity reports access. Otherwise it waits for the resolver
        /// to finish initializing and then for the provider's BecomesConnected task.
        /// </summary>
        private static async Task HasInternetConnection()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                _logger.Info("No internet. Wait for full loading and internet connection to fetch remote configuration");
                await Resolver.Instance.InitializedTask;
                await Resolver.Instance.Resolve<INetworkStateBecomesConnectedProvider>().BecomesConnected;
            }
        }
    }
}
