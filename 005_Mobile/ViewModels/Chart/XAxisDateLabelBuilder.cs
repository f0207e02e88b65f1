/*
 * Only the first label carries the user's offset from UTC, and the date is formatted as given,
 * without being shifted by that offset.
 */
using System;
using System.Globalization;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Time axis labels: only what changed since the previous label is spelled out (time, then day, then year).
    /// </summary>
    public sealed class XAxisDateLabelBuilder
    {
        public static string FormatDate(DateTime dateTime)
        {
            // Uses a two-digit year and invariant culture month names.
            return dateTime.ToString("dd MMM yy", CultureInfo.InvariantCulture);
        }

        public string FormatDate(DateTime dateTime, DateTime? previousDate, TimeSpan userTimeOffset)
        {
            string format;
            if (previousDate == null)
            {
                // The first label shows the year when it falls at midnight and the time otherwise.
                format = dateTime.TimeOfDay == TimeSpan.Zero ? "dd MMM yy" : "dd MMM HH:mm";
            }
            else if (previousDate.Value.Year != dateTime.Year)
            {
                format = "dd MMM yy";
            }
            else if (previousDate.Value.Date != dateTime.Date)
            {
                // A new day also shows the time, unless the label falls at midnight.
                format = dateTime.TimeOfDay == TimeSpan.Zero ? "dd MMM" : "dd MMM HH:mm";
            }
            else
            {
                format = "HH:mm";
            }

            var text = dateTime.ToString(format, CultureInfo.InvariantCulture);
            return previousDate == null ? text + ", " + FormatOffset(userTimeOffset) : text;
        }

        private static string FormatOffset(TimeSpan offset)
        {
            // An offset of 2 hours gives UTC+2, minus 5:30 gives UTC-5:30, and zero gives UTC+0.
            var sign = offset < TimeSpan.Zero ? "-" : "+";
            var absolute = offset.Duration();
            return absolute.Minutes == 0
                ? $"UTC{sign}{absolute.Hours}"
                : $"UTC{sign}{absolute.Hours}:{absolute.Minutes:00}";
        }
    }
}
