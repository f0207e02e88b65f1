/*
 * Maps the root memento's Symbols list as a collection stored under the key "Symbols".
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Watchlist
{
    public class WatchlistSymbolsRootMementoMap : ClassMap<WatchlistSymbolsRootMemento>
    {
        public WatchlistSymbolsRootMementoMap()
        {
            MapAsCollection("Symbols", m => m.Symbols, (m, value) => m.Symbols = value);
        }
    }
}
