/*
 * Writes a UTC offset with its sign and two-digit hours and minutes.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A time zone offset as "UTC+03:00"; zero is plain "UTC".
    /// </summary>
    public sealed class UtcTimeOffsetConverter : ValueConverter<TimeSpan, string>
    {
        public static readonly UtcTimeOffsetConverter Instance = new UtcTimeOffsetConverter();

        protected override string TypedConvert(TimeSpan value, object parameter)
        {
            // A zero offset gets no sign and no digits.
            if (value == TimeSpan.Zero)
            {
                return "UTC";
            }

            // Duration() drops the sign so the format sees a positive span: -3:30 gives UTC-03:30
            // and +5:45 gives UTC+05:45.
            return (value < TimeSpan.Zero ? "UTC-" : "UTC+") + value.Duration().ToString(@"hh\:mm");
        }
    }
}
