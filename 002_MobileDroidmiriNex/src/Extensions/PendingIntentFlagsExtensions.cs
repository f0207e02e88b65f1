/*
 * Adds the Immutable flag to a set of PendingIntent flags when the device runs API level 23 or
 * later; older devices get the flags unchanged.
 */
using Android.App;
using Android.OS;

namespace Mobile.Droid.miriNex.Extensions
{
    internal static class PendingIntentFlagsExtensions
    {
        public static PendingIntentFlags WithImmutableFlag(this PendingIntentFlags pendingIntentFlags)
        {
            if ((int)Build.VERSION.SdkInt >= 23) //Android 6 && Above
            {
                pendingIntentFlags |= PendingIntentFlags.Immutable;
            }

            return pendingIntentFlags;
        }
    }
}
