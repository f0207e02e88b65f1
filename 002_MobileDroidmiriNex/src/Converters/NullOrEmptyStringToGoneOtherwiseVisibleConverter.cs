using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Value converter:
    /// Null or empty <see cref="string"/> to <see cref="ViewStates"/>.<see cref="ViewStates.Gone"/>
    /// Otherwise              to <see cref="ViewStates"/>.<see cref="ViewStates.Visible"/>
    /// </summary>
    public sealed class NullOrEmptyStringToGoneOtherwiseVisibleConverter : ValueConverter<string, ViewStates>
    {
        public static readonly NullOrEmptyStringToGoneOtherwiseVisibleConverter Instance = new NullOrEmptyStringToGoneOtherwiseVisibleConverter();

        private NullOrEmptyStringToGoneOtherwiseVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(string value, object parameter)
        {
            // An empty string hides the view just as null does; a whitespace-only string still
            // shows it.
            return string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
