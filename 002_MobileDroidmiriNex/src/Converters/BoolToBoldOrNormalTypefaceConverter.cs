/*
 * Maps a bound value to the platform default typeface: bold for a boxed true, normal otherwise.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class BoolToBoldOrNormalTypefaceConverter : ValueConverter<object, object>
    {
        public static readonly BoolToBoldOrNormalTypefaceConverter Instance = new BoolToBoldOrNormalTypefaceConverter();

        private BoolToBoldOrNormalTypefaceConverter()
        {
        }

        protected override object TypedConvert(object value, object parameter)
        {
            // Only a boxed bool true matches, so null, false, or other types such as the string
            // "true" all give Normal.
            var isBold = object.Equals(value, true);
            return Typeface.DefaultFromStyle(isBold
                ? TypefaceStyle.Bold
                : TypefaceStyle.Normal);
        }
    }
}
