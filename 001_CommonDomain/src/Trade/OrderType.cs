/*
 * Kinds of trading order, from market orders to take-profit.
 */
namespace Common.Domain.Trade
{
    public enum OrderType
    {
        Market,
        Limit,
        Stop,
        StopLimit,
        StopLoss,
        TakeProfit
    }
}
