using Common.Domain.Application.Ready;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Repository that provides model for builtin popular markets watchlist
    /// </summary>
    public interface IPopularMarketsWatchlistRepository : IReadyStatusProviderExtended
    {
        /// <summary>
        /// Model of the built-in popular markets list, available once the repository is ready.
        /// </summary>
        IWatchlistModel WatchlistModel { get; }
    }
}
