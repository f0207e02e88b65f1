/*
 * Maps logical start and end to absolute Left and Right gravity using the cached right-to-left
 * flag. In RTL, start is Right and end is Left; otherwise start is Left and end is Right.
 */
using Android.Views;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    public class LtrControlsGravityService : ILtrControlsGravityService
    {
        private readonly IDroidCachedCultureUIThreadService _droidCachedCultureUIThreadService;

        public LtrControlsGravityService(IDroidCachedCultureUIThreadService droidCachedCultureUIThreadService)
        {
            _droidCachedCultureUIThreadService = droidCachedCultureUIThreadService;
        }

        /// <summary>
        /// Read on every access, so a change in the cached flag takes effect on the next read.
        /// </summary>
        public GravityFlags GravityStart =>
            _droidCachedCultureUIThreadService.IsRightToLeftLayout ? GravityFlags.Right : GravityFlags.Left;

        public GravityFlags GravityEnd =>
            _droidCachedCultureUIThreadService.IsRightToLeftLayout ? GravityFlags.Left : GravityFlags.Right;
    }
}
