/*
 * Date ranges the history filter offers; Custom means user-edited dates.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    public enum HistoryFilterPeriod
    {
        Today,
        LastWeek,
        LastMonth,
        LastThreeMonths,
        Custom
    }
}
