/*
 * A trading interval bounded by a start second and an end second.
 */
namespace Common.Domain.Symbols.TradingSessions
{
    public interface ISymbolTradingInterval
    {
        int StartSecond { get; }

        int EndSecond { get; }
    }
}
