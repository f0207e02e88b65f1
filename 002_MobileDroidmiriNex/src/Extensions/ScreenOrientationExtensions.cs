/*
 * Converts the view-model screen orientation setting to Android's ScreenOrientation value.
 */
using System;
using Android.Content.PM;

namespace Mobile.Droid.miriNex.Extensions
{
    internal static class ScreenOrientationExtensions
    {
        /// <summary>
        /// Auto lets the system decide. LandscapeReverseFixed maps to ReverseLandscape.
        /// </summary>
        internal static ScreenOrientation ToAndroidOrientation(this global::Mobile.Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation screenOrientation)
        {
            // Values other than these two arms throw ArgumentOutOfRangeException. The exception
            // carries only the parameter name, not the value.
            return screenOrientation switch
            {
                global::Mobile.Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation.Auto => ScreenOrientation.Unspecified,
                global::Mobile.Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation.LandscapeReverseFixed => ScreenOrientation.ReverseLandscape,
                _ => throw new ArgumentOutOfRangeException(nameof(screenOrientation)),
            };
        }
    }
}
