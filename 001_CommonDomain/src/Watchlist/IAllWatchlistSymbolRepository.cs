using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// Symbols of all the user's watchlists.
    /// </summary>
    public interface IAllWatchlistSymbolRepository
    {
        /// <summary>
        /// Empty when the symbols cannot be loaded.
        /// </summary>
        Task<IReadOnlyCollection<ISymbol>> TryGetSymbolsAsync(IPublicCancellationToken cancellationToken);
    }
}
