using System;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// The last bid and ask of each symbol the account offers.
    /// </summary>
    public interface ISymbolQuoteSource
    {
        /// <summary>
        /// Raised with the symbol's name when its bid or ask changes.
        /// </summary>
        event Action<string> QuotesChanged;

        /// <summary>
        /// False while no price of the symbol is known.
        /// </summary>
        bool TryGetQuotes(string symbolName, out Quote bid, out Quote ask);
    }
}
