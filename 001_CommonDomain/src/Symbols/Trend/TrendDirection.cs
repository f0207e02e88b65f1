namespace Common.Domain.Symbols.Trend
{
    /// <summary>
    /// Which way a price moved last: up (buy side) or down (sell side).
    /// </summary>
    public enum TrendDirection
    {
        None,
        Buy,
        Sell,
        Up = Buy,
        Down = Sell,
        Unknown = None
    }
}
