using Common.Domain.Persistence;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// Symbols of the local watchlist, in their order.
    /// </summary>
    public class WatchlistSymbolsRootMemento : IRootMemento
    {
        public WatchlistSymbolMemento[] Symbols { get; set; } = new WatchlistSymbolMemento[0];
    }
}
