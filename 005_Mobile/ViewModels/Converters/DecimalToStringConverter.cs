using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A decimal as text, in the format the binding passes as parameter (plain otherwise); typed text back as the
    /// decimal it reads as in the user's culture, zero when it reads as none (empty).
    /// </summary>
    public sealed class DecimalToStringConverter : ValueConverter<decimal, string>
    {
        public static readonly DecimalToStringConverter Instance = new DecimalToStringConverter();

        public static explicit operator ValueConverter<decimal?, string>(DecimalToStringConverter converter)
        {
            return NullableDecimalToStringConverter.Instance;
        }

        public static string ConvertStatic(decimal value)
        {
            return Instance.Convert(value, null);
        }

        protected override string TypedConvert(decimal value, object parameter)
        {
            return StringFormatConverter.Instance.Convert(value, parameter);
        }

        protected override decimal TypedConvertBack(string value, object parameter)
        {
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal result) ? result : 0m;
        }
    }
}
