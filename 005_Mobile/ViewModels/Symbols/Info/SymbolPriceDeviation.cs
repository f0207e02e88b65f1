/*
 * Holds a price deviation value, which may be absent, together with the symbol state it belongs
 * to; both are fixed at construction.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolPriceDeviation : ISymbolPriceDeviation
    {
        public SymbolPriceDeviation(decimal? value, SymbolState symbolState)
        {
            Value = value;
            SymbolState = symbolState;
        }

        public decimal? Value { get; }

        public SymbolState SymbolState { get; }
    }
}
