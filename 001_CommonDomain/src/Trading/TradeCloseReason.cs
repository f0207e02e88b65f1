namespace Common.Domain.Trading
{
    /// <summary>
    /// What closed a position, or part of it.
    /// </summary>
    public enum TradeCloseReason
    {
        User,
        StopLoss,
        TakeProfit,
        StopOut,
    }
}
