/*
 * Plain bool-to-visibility mapping: true shows the view, and false gives Gone, so the view takes
 * no layout space.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueToVisibleFalseToGoneConverter : ValueConverter<bool, ViewStates>
    {
        /// <summary>
        /// Shared instance; the constructor is private.
        /// </summary>
        public static readonly TrueToVisibleFalseToGoneConverter Instance = new TrueToVisibleFalseToGoneConverter();

        private TrueToVisibleFalseToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(bool value, object parameter)
        {
            return value == false
                ? ViewStates.Gone
                : ViewStates.Visible;
        }
    }
}
