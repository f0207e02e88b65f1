using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// The order books of the symbols someone is watching.
    /// </summary>
    public interface IMarketDepthSource
    {
        /// <summary>
        /// Raised with the symbol's name when its levels change.
        /// </summary>
        event Action<string> DepthChanged;

        /// <summary>
        /// Keeps the symbol's order book coming until the returned subscription is disposed.
        /// </summary>
        IDisposable Subscribe(string symbolName);

        /// <summary>
        /// False while no level of the symbol is known.
        /// </summary>
        bool TryGetDepth(string symbolName, out IReadOnlyList<DepthQuote> bids, out IReadOnlyList<DepthQuote> asks);
    }
}
