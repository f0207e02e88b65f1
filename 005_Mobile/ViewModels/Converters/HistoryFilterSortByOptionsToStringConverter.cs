/*
 * Labels the history sort fields with readable English names.
 */
using Common.Domain.Trade.History;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class HistoryFilterSortByOptionsToStringConverter : EnumToStringConverter<HistoryFilterSortByOptions>
    {
        public static readonly HistoryFilterSortByOptionsToStringConverter Instance = new HistoryFilterSortByOptionsToStringConverter();

        protected override string TypedConvert(HistoryFilterSortByOptions value, object parameter)
        {
            // An option not listed here falls back to its enum name.
            return value switch
            {
                HistoryFilterSortByOptions.OpeningTime => "Opening time",
                HistoryFilterSortByOptions.ClosingTime => "Closing time",
                HistoryFilterSortByOptions.Symbol => "Symbol",
                HistoryFilterSortByOptions.Side => "Side",
                HistoryFilterSortByOptions.Size => "Size",
                HistoryFilterSortByOptions.NetPnL => "Net P&L",
                _ => value.ToString()
            };
        }
    }
}
