/*
 * Removes a view with Gone when its bound string is null, empty or only whitespace, and shows it
 * otherwise.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class StringEmptyToInvisibleConverter : ValueConverter<string, ViewStates> {
        public static readonly StringEmptyToInvisibleConverter Instance = new StringEmptyToInvisibleConverter();

        private StringEmptyToInvisibleConverter ()
        {
        }

        protected override ViewStates TypedConvert(string value, object parameter)
        {
            // A string of spaces such as "   " also hides the view, because IsNullOrWhiteSpace is
            // used.
            return string.IsNullOrWhiteSpace(value) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
