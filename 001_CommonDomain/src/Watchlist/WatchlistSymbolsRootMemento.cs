using Common.Domain.Persistence;
using Core.Container.Attributes;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// Symbols of the local watchlist, in their order.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(WatchlistSymbolsRootMemento))]
    public class WatchlistSymbolsRootMemento : IRootMemento
    {
        public WatchlistSymbolMemento[] Symbols { get; set; } = new WatchlistSymbolMemento[0];
    }
}
