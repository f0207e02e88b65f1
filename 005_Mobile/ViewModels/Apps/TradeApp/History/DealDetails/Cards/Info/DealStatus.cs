/*
 * Outcomes a deal's info card can show; the closing deal cards always report Filled.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info
{
    public enum DealStatus
    {
        Filled,
        PartiallyFilled,
        Rejected,
        Missed,
        Error
    }
}
