/*
 * Shows a view only when a nullable flag is exactly true. False and null both give Gone, so the
 * view is removed from the layout rather than left as blank space.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueToVisibleFalseOrNullToInVisibleConverter : ValueConverter<bool?, ViewStates>
    {
        public static readonly TrueToVisibleFalseOrNullToInVisibleConverter Instance = new TrueToVisibleFalseOrNullToInVisibleConverter();

        private TrueToVisibleFalseOrNullToInVisibleConverter()
        {            
        }

        protected override ViewStates TypedConvert(bool? value, object parameter)
        {
            // An unset value is treated as not visible.
            if (value == null)
            {
                return ViewStates.Gone;
            }

            return value == true
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}
