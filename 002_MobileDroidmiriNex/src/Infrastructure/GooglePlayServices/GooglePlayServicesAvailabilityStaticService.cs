/*
 * Checks once per process whether Google Play Services is usable and caches the answer. Later
 * reads return that first result even if availability changes.
 */
using System;
using Android.Gms.Common;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    // we want to check availablility all over the application
    public static class GooglePlayServicesAvailabilityStaticService
    {
        /// <summary>
        /// Lazy&lt;bool&gt; uses thread-safe initialization by default, so concurrent first reads
        /// run the check only once.
        /// </summary>
        private static readonly Lazy<bool> _isAvailable = new Lazy<bool>(GetAvailability);

        public static bool IsAvailable => _isAvailable.Value;

        private static bool GetAvailability()
        {
            // Any status other than Success counts as unavailable.
            return GoogleApiAvailability.Instance
                .IsGooglePlayServicesAvailable(Application.Context)
                == ConnectionResult.Success;
        }
    }
}
