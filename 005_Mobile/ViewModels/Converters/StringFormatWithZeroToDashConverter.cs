/*
 * Shows a dash for a null or zero number and otherwise formats the value exactly as
 * StringFormatConverter does, with the same parameter.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Like <see cref="StringFormatConverter"/>, but a zero or missing number shows as a dash.
    /// </summary>
    public sealed class StringFormatWithZeroToDashConverter : ValueConverter<object, string>
    {
        public static readonly StringFormatWithZeroToDashConverter Instance = new StringFormatWithZeroToDashConverter();

        protected override string TypedConvert(object value, object parameter)
        {
            // && binds tighter than ||. Strings are left out, so the text "0" is formatted, not
            // dashed; numbers are compared as decimal, so 0, 0.0 and -0.0 all give a dash, and so
            // does false.
            if (value == null || value is IConvertible number && !(value is string) && System.Convert.ToDecimal(number, CultureInfo.InvariantCulture) == 0m)
            {
                return "-";
            }

            return StringFormatConverter.Instance.Convert(value, parameter);
        }
    }
}
