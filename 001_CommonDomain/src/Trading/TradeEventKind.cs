namespace Common.Domain.Trading
{
    /// <summary>
    /// What happened in a trading account.
    /// </summary>
    public enum TradeEventKind
    {
        MarketOrderFilled,
        PendingOrderPlaced,
        PendingOrderFilled,
        PendingOrderCancelled,
        PendingOrderExpired,
        PositionClosed,
        PositionModified,
        OrderRejected,
    }
}
