/*
 * Makes a view Invisible when its bound string is null or empty, and Visible otherwise. Invisible
 * keeps the view's space in the layout, unlike Gone.
 */
using Android.Views;
using static Core.Framework.Extension.Extensions.StringExtensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class NullOrEmptyStringToInvisibleOtherwiseVisibleConverter : ValueConverter<string, ViewStates> {
        public static readonly NullOrEmptyStringToInvisibleOtherwiseVisibleConverter Instance = new NullOrEmptyStringToInvisibleOtherwiseVisibleConverter();

        private NullOrEmptyStringToInvisibleOtherwiseVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert (string value, object parameter)
        {
            // IsNullOrEmpty is the statically imported StringExtensions method, called here in
            // extension form on a string that may be null.
            return value.IsNullOrEmpty() ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
