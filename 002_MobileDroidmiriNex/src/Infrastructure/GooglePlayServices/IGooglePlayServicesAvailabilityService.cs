/*
 * Reports through IsAvailable whether Google Play services can be used.
 */
namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    public interface IGooglePlayServicesAvailabilityService
    {
        bool IsAvailable { get; }
    }
}
