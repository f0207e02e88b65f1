/*
 * Turns a chart period into its short label. Tick, Renko and range frames put a prefix before the
 * raw count. Time frames and Heikin-Ashi frames treat the value as minutes and show it in the
 * largest unit that divides it exactly.
 */
using Common.Domain.ChartFrames;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A chart period's short name: "m5", "h1", "D1", "W1", "M1" for time frames (in minutes),
    /// "HA" before Heikin-Ashi ones, "t100", "Re10", "Ra10" for tick, Renko and range frames.
    /// </summary>
    public sealed class ChartFramePeriodToStringConverter : ValueConverter<ChartFramePeriod, string>
    {
        public static readonly ChartFramePeriodToStringConverter Instance = new ChartFramePeriodToStringConverter();

        private const int MinutesInHour = 60;
        private const int MinutesInDay = 24 * MinutesInHour;
        private const int MinutesInWeek = 7 * MinutesInDay;
        /// <summary>
        /// A month counts as 30 days, so 43200 minutes reads as M1.
        /// </summary>
        private const int MinutesInMonth = 30 * MinutesInDay;

        protected override string TypedConvert(ChartFramePeriod value, object parameter)
        {
            // A null period gives empty text instead of throwing.
            if (value == null)
            {
                return string.Empty;
            }

            switch (value.Type)
            {
                case ChartFramePeriodType.TickFrame:
                    return "t" + value.Value;
                case ChartFramePeriodType.RenkoFrame:
                    return "Re" + value.Value;
                case ChartFramePeriodType.RangeFrame:
                    return "Ra" + value.Value;
                case ChartFramePeriodType.HeikinAshiFrame:
                    // The prefix and a space come before the time label; for example, 240 minutes
                    // gives "HA h4".
                    return "HA " + FormatMinutes(value.Value);
                default:
                    // Every other type is treated as a plain time frame in minutes.
                    return FormatMinutes(value.Value);
            }
        }

        private static string FormatMinutes(int minutes)
        {
            // Units are tried from largest to smallest, and each needs an exact multiple: 10080
            // gives W1, 2880 gives D2, and 2160 (a day and a half) falls through to h36.
            if (minutes >= MinutesInMonth && minutes % MinutesInMonth == 0)
            {
                return "M" + minutes / MinutesInMonth;
            }

            if (minutes >= MinutesInWeek && minutes % MinutesInWeek == 0)
            {
                return "W" + minutes / MinutesInWeek;
            }

            if (minutes >= MinutesInDay && minutes % MinutesInDay == 0)
            {
                return "D" + minutes / MinutesInDay;
            }

            // Anything not a whole number of hours stays in minutes; for example, 90 gives m90.
            return minutes >= MinutesInHour && minutes % MinutesInHour == 0 ? "h" + minutes / MinutesInHour : "m" + minutes;
        }
    }
}
