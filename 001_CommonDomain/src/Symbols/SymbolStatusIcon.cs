namespace Common.Domain.Symbols
{
    /// <summary>
    /// Icon of a symbol's state: real or synthetic market and its limits.
    /// </summary>
    public enum SymbolStatusIcon
    {
        Real,
        RealCloseOnly,
        RealWidened,
        Synth,
        SynthClosedByWeekends,
        SynthWithLimit,
        SynthWithReducedSpread
    }
}
