using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A date and time as text, in the format the binding passes as parameter (short date and time otherwise); empty for none.
    /// </summary>
    public sealed class NullableDateTimeToStringConverter : ValueConverter<DateTime?, string>
    {
        public static readonly NullableDateTimeToStringConverter Instance = new NullableDateTimeToStringConverter();

        protected override string TypedConvert(DateTime? value, object parameter)
        {
            return value.HasValue ? value.Value.ToString(parameter as string ?? "g", CultureInfo.CurrentCulture) : string.Empty;
        }
    }
}
