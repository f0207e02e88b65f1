/*
 * Shows a view only when the bound value equals the binding parameter, and removes it from layout
 * with Gone otherwise. This is the inverse of EqualToGoneConverter.
 */
using MvvmCross.Platform.Converters;
using Android.Views;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class EqualToVisibleNotEqualToGoneConverter : ValueConverter<object, ViewStates>
    {
        public static readonly EqualToVisibleNotEqualToGoneConverter Instance = new EqualToVisibleNotEqualToGoneConverter();

        private EqualToVisibleNotEqualToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(object value, object parameter)
        {
            // Two nulls count as equal, so a null value with no parameter gives Visible.
            return Equals(value, parameter) ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
