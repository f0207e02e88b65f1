/*
 * Binding converter that turns a trade protection colour value into an Android Color by calling
 * its ToColor extension.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ProtectionColorToColorConverter : ValueConverter<ProtectionColor, Color>
    {
        /// <summary>
        /// Shared instance; the constructor is private, so bindings use this one.
        /// </summary>
        public static readonly ProtectionColorToColorConverter Instance = new ProtectionColorToColorConverter();

        private ProtectionColorToColorConverter()
        {
        }

        protected override Color TypedConvert(ProtectionColor protectionColor, object parameter)
        {
            return protectionColor.ToColor();
        }
    }
}
