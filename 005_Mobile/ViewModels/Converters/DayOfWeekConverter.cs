/*
 * Gives the full day name in the current interface language.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The day's name in the interface language.
    /// </summary>
    public sealed class DayOfWeekConverter : ValueConverter<DayOfWeek, string>
    {
        public static readonly DayOfWeekConverter Instance = new DayOfWeekConverter();

        protected override string TypedConvert(DayOfWeek value, object parameter)
        {
            // Reads CurrentUICulture on each call, so a language change applies to the next
            // conversion.
            return CultureInfo.CurrentUICulture.DateTimeFormat.GetDayName(value);
        }
    }
}
