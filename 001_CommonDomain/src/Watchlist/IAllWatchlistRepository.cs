using Common.Domain.CId.Watchlist;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// The popular markets watchlist followed by the user's cloud watchlists; only the cached
    /// watchlist until both are loaded.
    /// </summary>
    public interface IAllWatchlistRepository
    {
        IResettableRepositoryItems<IWatchlistModel> Items { get; }
    }
}
