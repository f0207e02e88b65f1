/*
 * Provides start and end GravityFlags values for placing controls.
 */
using Android.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    public interface ILtrControlsGravityService
    {
        GravityFlags GravityStart { get; }

        GravityFlags GravityEnd { get; }
    }
}
