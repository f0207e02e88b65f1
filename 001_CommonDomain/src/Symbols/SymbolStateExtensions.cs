/*
 * Classifies symbol states. One check groups the states in which trading is off, and one maps each
 * state to its status icon.
 */
namespace Common.Domain.Symbols
{
    public static class SymbolStateExtensions
    {
        public static bool IsSymbolDisabledOrMarketBreak(this SymbolState state)
        {
            // Absent also counts, though the method name mentions only disabled and market break.
            return state == SymbolState.Disabled || state == SymbolState.MarketBreak || state == SymbolState.Absent;
        }

        public static SymbolStatusIcon ToSymbolStatusIcon(this SymbolState state)
        {
            switch (state)
            {
                case SymbolState.Tradable:
                    return SymbolStatusIcon.Real;
                case SymbolState.WidenedSpread:
                    return SymbolStatusIcon.RealWidened;
                case SymbolState.Synthetic:
                    return SymbolStatusIcon.Synth;
                case SymbolState.SyntheticClosedByWeekends:
                    return SymbolStatusIcon.SynthClosedByWeekends;
                case SymbolState.SyntheticWithLimit:
                    return SymbolStatusIcon.SynthWithLimit;
                case SymbolState.SyntheticWithReducedSpread:
                    return SymbolStatusIcon.SynthWithReducedSpread;
                // Every state not listed above, including Disabled, MarketBreak and Absent, falls
                // to the close-only icon.
                default:
                    return SymbolStatusIcon.RealCloseOnly;
            }
        }
    }
}
