/*
 * Inverse of NullToGoneNotNullToVisibleConverter: a null bound value shows the view. Any non-null
 * value, including an empty string or a boxed zero, removes it with Gone.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class NullToVisibleNotNullToGoneConverter : ValueConverter<object, ViewStates>
    {
        public static readonly NullToVisibleNotNullToGoneConverter Instance = new NullToVisibleNotNullToGoneConverter();

        private NullToVisibleNotNullToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(object value, object parameter)
        {
            return value != null ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
