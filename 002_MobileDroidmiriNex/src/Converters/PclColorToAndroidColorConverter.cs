/*
 * Binding converter from the shared colour type to the Android graphics Color; the ToAndroidColor
 * extension does the work.
 */
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class PclColorToAndroidColorConverter : ValueConverter<Color, global::Android.Graphics.Color>
    {
        /// <summary>
        /// Single shared instance; the private constructor prevents others from being created.
        /// </summary>
        public static readonly PclColorToAndroidColorConverter Instance = new PclColorToAndroidColorConverter();

        private PclColorToAndroidColorConverter()
        {
        }

        protected override global::Android.Graphics.Color TypedConvert(Color value, object parameter)
        {
            return value.ToAndroidColor();
        }
    }
}
