/*
 * Instance wrapper that exposes the cached static Google Play Services availability check through
 * an injectable interface.
 */
namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    public class GooglePlayServicesAvailabilityService: IGooglePlayServicesAvailabilityService
    {
        public bool IsAvailable => GooglePlayServicesAvailabilityStaticService.IsAvailable;
    }
}
