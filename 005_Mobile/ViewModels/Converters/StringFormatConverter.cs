/*
 * Formats a bound value in the current culture, using the binding parameter as a composite format
 * when it is a string; other converters reuse it through Instance.
 */
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Formats the value with the format the binding passes as parameter, e.g. "{0:0.00%}".
    /// </summary>
    public sealed class StringFormatConverter : ValueConverter<object, string>
    {
        public static readonly StringFormatConverter Instance = new StringFormatConverter();

        protected override string TypedConvert(object value, object parameter)
        {
            // Without a string parameter the value is written plainly, and null becomes empty
            // text.
            return parameter is string format ? ConvertStatic(format, value) : System.Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public static string ConvertStatic(string format, object value)
        {
            // The format must refer to {0}: "{0:N2}" with 1234.5 gives "1,234.50" in an English
            // culture, and a format with no placeholder comes back unchanged.
            return string.Format(CultureInfo.CurrentCulture, format, value);
        }
    }
}
