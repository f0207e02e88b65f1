/*
 * Immutable weekly trading window given as start and end offsets in seconds from the start of the
 * week; the constructor stores the two values without checking their order.
 */
using System.Diagnostics;

namespace Common.Domain.Symbols.TradingSessions
{
    [DebuggerDisplay("SymbolTradingInterval({StartSecond}-{EndSecond})")]
    public class SymbolTradingInterval : ISymbolTradingInterval
    {
        public SymbolTradingInterval(int startSecond, int endSecond)
        {
            EndSecond = endSecond;
            StartSecond = startSecond;
        }

        public int StartSecond { get; }

        public int EndSecond { get; }
    }
}
