/*
 * Labels the history sort direction; it has only two outcomes.
 */
using Common.Domain.Trade.History;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class HistoryFilterSortTypeToStringConverter : EnumToStringConverter<HistoryFilterSortingType>
    {
        public static readonly HistoryFilterSortTypeToStringConverter Instance = new HistoryFilterSortTypeToStringConverter();

        protected override string TypedConvert(HistoryFilterSortingType value, object parameter)
        {
            // Every value other than Ascending reads as Descending.
            return value == HistoryFilterSortingType.Ascending ? "Ascending" : "Descending";
        }
    }
}
