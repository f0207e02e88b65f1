/*
 * Shows a view only when an integer is exactly zero; any other value, negatives included, gives
 * Gone.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ZeroToVisibleOtherwiseToGoneConverter : ValueConverter<int, ViewStates>
    {
        /// <summary>
        /// Shared instance; the constructor is private.
        /// </summary>
        public static readonly ZeroToVisibleOtherwiseToGoneConverter Instance = new ZeroToVisibleOtherwiseToGoneConverter();
        private ZeroToVisibleOtherwiseToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(int value, object parameter)
        {
            return value == 0
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}
