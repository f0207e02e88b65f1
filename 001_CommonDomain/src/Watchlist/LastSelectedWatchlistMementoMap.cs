/*
 * Maps WatchlistId under the stored key "WatchlistId"; changing that string changes the key the
 * value is stored under.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Watchlist
{
    public class LastSelectedWatchlistMementoMap : ClassMap<LastSelectedWatchlistMemento>
    {
        public LastSelectedWatchlistMementoMap()
        {
            Map("WatchlistId", m => m.WatchlistId, (m, value) => m.WatchlistId = value);
        }
    }
}
