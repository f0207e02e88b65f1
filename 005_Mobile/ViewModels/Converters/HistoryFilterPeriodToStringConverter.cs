/*
 * Labels the history filter's time periods; the fixed periods use literal English, and the
 * fallback uses a localized string.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class HistoryFilterPeriodToStringConverter : EnumToStringConverter<HistoryFilterPeriod>
    {
        public static readonly HistoryFilterPeriodToStringConverter Instance = new HistoryFilterPeriodToStringConverter();

        protected override string TypedConvert(HistoryFilterPeriod value, object parameter)
        {
            switch (value)
            {
                case HistoryFilterPeriod.Today:
                    return "Today";
                case HistoryFilterPeriod.LastWeek:
                    return "Last week";
                case HistoryFilterPeriod.LastMonth:
                    return "Last month";
                case HistoryFilterPeriod.LastThreeMonths:
                    return "Last 3 months";
                default:
                    // Any period not listed above reads as the localized Custom label.
                    return MobileStrings.Custom;
            }
        }
    }
}
