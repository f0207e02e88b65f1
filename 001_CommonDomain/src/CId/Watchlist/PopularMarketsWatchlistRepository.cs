/*
 * Exposes one fixed, non-editable watchlist that starts empty and is filled once with the names of
 * all symbols from the symbol repository, after which it reports ready.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// The read-only watchlist of every symbol the broker offers; ready once the symbols are loaded.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IPopularMarketsWatchlistRepository))]
    public sealed class PopularMarketsWatchlistRepository : ReadyStatusProviderBase, IPopularMarketsWatchlistRepository
    {
        /// <summary>
        /// Id 0, an empty broker name and a sort order of -1 set this list apart from the user's
        /// cloud watchlists, and it cannot be edited.
        /// </summary>
        private readonly WatchlistModel _watchlist = new WatchlistModel(0, "Popular markets", string.Empty, -1, false, new string[0]);

        public PopularMarketsWatchlistRepository(IAllWatchlistSymbolRepository symbolRepository)
        {
            // Loading starts without being awaited, so the constructor returns at once and callers
            // must wait for IsReady before the list holds symbols.
            _ = LoadAsync(symbolRepository);
        }

        public IWatchlistModel WatchlistModel => _watchlist;

        private async Task LoadAsync(IAllWatchlistSymbolRepository symbolRepository)
        {
            var symbols = await symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
            _watchlist.SetSymbols(symbols.Select(s => s.Name));
            IsReady = true;
        }
    }
}
