/*
 * Shows a view for true and makes it Invisible for false, the inverse of
 * TrueToInvisibleFalseToVisibleConverter. The hidden view still occupies its layout space.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueToVisibleFalseToInvisibleConverter : ValueConverter<bool, ViewStates>
    {
        public static readonly TrueToVisibleFalseToInvisibleConverter Instance = new TrueToVisibleFalseToInvisibleConverter();

        private TrueToVisibleFalseToInvisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(bool value, object parameter)
        {
            return value ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
