/*
 * Maps SymbolName under the stored key "SymbolName" for the memento mapper.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Watchlist
{
    public class WatchlistSymbolMementoMap : ClassMap<WatchlistSymbolMemento>
    {
        public WatchlistSymbolMementoMap()
        {
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
        }
    }
}
