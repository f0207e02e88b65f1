/*
 * Persisted root record holding the id of the last selected watchlist.
 */
using Common.Domain.Persistence;

namespace Common.Domain.Watchlist
{
    public class LastSelectedWatchlistMemento : IRootMemento
    {
        public string WatchlistId { get; set; }
    }
}
