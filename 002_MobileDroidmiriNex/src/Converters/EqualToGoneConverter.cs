/*
 * Hides a view with Gone when the bound value equals the binding parameter, and shows it
 * otherwise.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class EqualToGoneConverter : ValueConverter<object, ViewStates> {
        public static readonly EqualToGoneConverter Instance = new EqualToGoneConverter();

        private EqualToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert (object value, object parameter)
        {
            // Static object.Equals treats two nulls as equal and compares boxed values by type
            // too, so a boxed int 1 against a long 1 counts as different and the view stays
            // Visible.
            return Equals(value, parameter) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
