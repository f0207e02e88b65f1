/*
 * The order kinds a pending order label can show, each combined with its side.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public enum PendingOrderTypeWithTradeSide
    {
        BuyLimit,
        BuyStop,
        BuyStopLimit,
        SellLimit,
        SellStop,
        SellStopLimit
    }
}
