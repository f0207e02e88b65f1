/*
 * Formats an optional duration in the current culture, using the binding parameter as the format
 * or hours, minutes and seconds by default; a missing duration gives empty text.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A duration as hours, minutes and seconds; empty for none.
    /// </summary>
    public sealed class NullableTimeSpanToStringConverter : ValueConverter<TimeSpan?, string>
    {
        public static readonly NullableTimeSpanToStringConverter Instance = new NullableTimeSpanToStringConverter();

        protected override string TypedConvert(TimeSpan? value, object parameter)
        {
            // The default hh shows only the hours within a day, so 26 hours prints as 02:00:00; a
            // parameter that is not a string falls back to the default.
            return value.HasValue ? value.Value.ToString(parameter as string ?? @"hh\:mm\:ss", CultureInfo.CurrentCulture) : string.Empty;
        }
    }
}
