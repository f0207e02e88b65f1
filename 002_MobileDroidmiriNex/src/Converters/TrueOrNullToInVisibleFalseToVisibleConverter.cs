/*
 * Shows a view only when a nullable flag is explicitly false. True and null both hide it with
 * Gone, which also frees its layout space.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueOrNullToInVisibleFalseToVisibleConverter : ValueConverter<bool?, ViewStates>
    {
        public static readonly TrueOrNullToInVisibleFalseToVisibleConverter Instance = new TrueOrNullToInVisibleFalseToVisibleConverter();

        private TrueOrNullToInVisibleFalseToVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(bool? value, object parameter)
        {
            // A missing value counts as hidden.
            if (value == null)
            {
                return ViewStates.Gone;
            }

            return value == false
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}
