using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;

namespace Mobile.Droid.miriNex.Services
{
    /// <summary>
    /// Google Maps comes with Google Play services: a map can be shown only where they are available.
    /// </summary>
    public static class GoogleMapAvailabilityService
    {
        public static bool IsGoogleMapAvailable()
        {
            return GooglePlayServicesAvailabilityStaticService.IsAvailable;
        }
    }
}
