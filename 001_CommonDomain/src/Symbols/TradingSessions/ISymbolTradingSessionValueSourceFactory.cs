using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.TradingSessions
{
    public interface ISymbolTradingSessionValueSourceFactory
    {
        /// <summary>
        /// Whether the symbol's market is open now; the caller disposes it.
        /// </summary>
        IValueSourcePerDependency<bool> CreateValueSource(ISymbol symbol);
    }
}
