/*
 * Blotter entry pairing a target signal object with the ISymbol it applies to.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Common;

namespace Common.Domain.Blotter.Events
{
    public interface ITargetBlotterItem : IBlotterItem
    {
        ITradingCentralTarget TradingCentralTarget { get; }
        ISymbol SymbolModel { get; }
    }
}
