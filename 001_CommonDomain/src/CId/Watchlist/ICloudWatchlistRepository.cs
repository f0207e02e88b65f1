using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using System;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Repository that stores informtion about available watchlist in cloud and its orders
    /// </summary>
    public interface ICloudWatchlistRepository : IReadyStatusProviderExtended, IDisposable
    {
        /// <summary>
        /// Available watchlists
        /// </summary>
        IRepositoryItems<IDynamicWatchlistModel> Watchlists { get; }

        /// <summary>
        /// Raised when order of at least one watchlist has been changed
        /// </summary>
        event Action OrderChanged;

        /// <summary>
        /// Raised when any values of watchlist but id have been updated
        /// </summary>
        event Action<IDynamicWatchlistModel> Updated;
    }
}
