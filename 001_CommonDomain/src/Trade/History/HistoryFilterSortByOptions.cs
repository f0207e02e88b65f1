/*
 * Fields by which trade history entries can be ordered.
 */
namespace Common.Domain.Trade.History
{
    public enum HistoryFilterSortByOptions
    {
        OpeningTime,
        ClosingTime,
        Symbol,
        Side,
        Size,
        NetPnL
    }
}
