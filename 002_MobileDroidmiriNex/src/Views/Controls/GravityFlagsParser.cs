/*
 * Turns one of four layout gravity strings into GravityFlags and always adds CenterHorizontal to
 * the result.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    internal static class GravityFlagsParser
    {
        internal static GravityFlags Parse(string value)
        {
            const GravityFlags defaultGravityFlags = GravityFlags.CenterHorizontal;
            GravityFlags valueGravityFlags;
            // Matching is exact and case-sensitive, and any other text, including null, throws
            // ArgumentException. Example: "end|center_vertical" gives CenterHorizontal | End |
            // CenterVertical.
            switch (value)
            {
                case "start":
                    valueGravityFlags = GravityFlags.Start;
                    break;

                case "end":
                    valueGravityFlags = GravityFlags.End;
                    break;

                case "start|center_vertical":
                    valueGravityFlags = GravityFlags.Start | GravityFlags.CenterVertical;
                    break;

                case "end|center_vertical":
                    valueGravityFlags = GravityFlags.End | GravityFlags.CenterVertical;
                    break;

                default:
                    throw new ArgumentException("Only 'start' and 'end' value are supported");
            }

            return defaultGravityFlags | valueGravityFlags;
        }
    }
}
