/*
 * Direction in which a history ordering is applied.
 */
namespace Common.Domain.Trade.History
{
    public enum HistoryFilterSortingType
    {
        Ascending,
        Descending
    }
}
