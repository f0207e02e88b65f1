/*
 * Turns a true flag into Invisible and false into Visible. The view keeps its layout space in both
 * cases, because Invisible does not remove it the way Gone does.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueToInvisibleFalseToVisibleConverter : ValueConverter<bool, ViewStates>
    {
        public static readonly TrueToInvisibleFalseToVisibleConverter Instance = new TrueToInvisibleFalseToVisibleConverter();

        private TrueToInvisibleFalseToVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(bool value, object parameter)
        {
            return value ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
