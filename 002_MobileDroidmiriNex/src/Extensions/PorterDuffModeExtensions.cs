/*
 * Translates the shared canvas PorterDuffMode enum into Android's PorterDuff.Mode, matching each
 * arm by name.
 */
using System;
using Android.Graphics;
using Mobile.Views.Canvas;
using PorterDuffMode = Mobile.Views.Canvas.PorterDuffMode;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PorterDuffModeExtensions
    {
        /// <summary>
        /// Only these eight modes are mapped. Any other value throws.
        /// </summary>
        public static PorterDuff.Mode ToAndroidMode(this PorterDuffMode porterDuffMode)
        {
            // An unmapped value throws ArgumentOutOfRangeException carrying that value, so any
            // mode added to the shared enum needs a new arm here.
            return porterDuffMode switch
            {
                PorterDuffMode.Clear => PorterDuff.Mode.Clear,
                PorterDuffMode.Src => PorterDuff.Mode.Src,
                PorterDuffMode.SrcOver => PorterDuff.Mode.SrcOver,
                PorterDuffMode.SrcIn => PorterDuff.Mode.SrcIn,
                PorterDuffMode.Dst => PorterDuff.Mode.Dst,
                PorterDuffMode.DstOver => PorterDuff.Mode.DstOver,
                PorterDuffMode.DstIn => PorterDuff.Mode.DstIn,
                PorterDuffMode.SrcAtop => PorterDuff.Mode.SrcAtop,
                _ => throw new ArgumentOutOfRangeException(nameof(porterDuffMode), porterDuffMode, null),
            };
        }
    }
}
