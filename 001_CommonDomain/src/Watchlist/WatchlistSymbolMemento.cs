/*
 * Stored entry for one watchlist symbol, identified only by its name.
 */
namespace Common.Domain.Watchlist
{
    public class WatchlistSymbolMemento
    {
        public string SymbolName { get; set; }
    }
}
