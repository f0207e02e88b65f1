// Stand-in for Play services' GoogleApiAvailability: Play services are not on this device.
using Android.Content;

namespace Android.Gms.Common
{
    public sealed class GoogleApiAvailability : Java.Lang.Object
    {
        private GoogleApiAvailability()
        {
        }

        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.ServiceMissing;
    }
}
