/*
 * Names a time frame given in minutes by the largest unit that divides it evenly, prefixed with
 * that unit's letter.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A time frame in minutes as its short name: "m15", "h4", "D1", "W1".
    /// </summary>
    public sealed class TimeFrameToStringConverter : ValueConverter<int, string>
    {
        public static readonly TimeFrameToStringConverter Instance = new TimeFrameToStringConverter();

        private const int MinutesInHour = 60;
        private const int MinutesInDay = 24 * MinutesInHour;
        private const int MinutesInWeek = 7 * MinutesInDay;

        protected override string TypedConvert(int value, object parameter)
        {
            // Checks run from week down to minute, so the largest whole unit wins: 10080 gives W1,
            // 2880 gives D2, 240 gives h4 and 90 gives m90.
            if (value >= MinutesInWeek && value % MinutesInWeek == 0)
            {
                return "W" + value / MinutesInWeek;
            }

            if (value >= MinutesInDay && value % MinutesInDay == 0)
            {
                return "D" + value / MinutesInDay;
            }

            // Zero and negative values fail every check and are shown in minutes, e.g. -60 gives
            // m-60.
            return value >= MinutesInHour && value % MinutesInHour == 0 ? "h" + value / MinutesInHour : "m" + value;
        }
    }
}
