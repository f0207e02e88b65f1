using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's price change today, with the market state that colours it.
    /// </summary>
    public interface ISymbolPriceDeviation
    {
        /// <summary>Null while the change is not known.</summary>
        decimal? Value { get; }

        SymbolState SymbolState { get; }
    }
}
