/*
 * Shows a view only when its bound value is non-null. It uses Gone, so a null value frees the
 * view's layout space.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class NullToGoneNotNullToVisibleConverter : ValueConverter<object, ViewStates>
    {
        public static readonly NullToGoneNotNullToVisibleConverter Instance = new NullToGoneNotNullToVisibleConverter();

        private NullToGoneNotNullToVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(object value, object parameter)
        {
            return value == null ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// The reverse direction returns MvxBindingConstant.UnsetValue, so a visibility change
        /// never produces a value for the source.
        /// </summary>
        protected override object TypedConvertBack(ViewStates value, object parameter)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }
}
