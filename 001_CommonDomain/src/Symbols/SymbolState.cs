namespace Common.Domain.Symbols
{
    /// <summary>
    /// State of a symbol's market now.
    /// </summary>
    public enum SymbolState
    {
        Tradable,
        CloseOnly,
        WidenedSpread,
        MarketBreak,
        Disabled,
        Absent,
        Synthetic,
        SyntheticClosedByWeekends,
        SyntheticWithLimit,
        SyntheticWithReducedSpread
    }
}
