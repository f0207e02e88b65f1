/*
 * Presents the symbols held in the watchlist memento as a watchlist model with a fixed key and
 * name. Symbols is rebuilt from the memento on every read. SymbolsChangedEvent, SortOrderChanged
 * and NameChanged exist to satisfy IWatchlistModel, but this class never raises them.
 */
using System;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// The watchlist saved on the device, shown until the cloud watchlists are loaded; it cannot
    /// be edited.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(CachedWatchlistModel))]
    public class CachedWatchlistModel : IWatchlistModel
    {
        private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();
        private readonly WatchlistSymbolsRootMemento _memento;

        public CachedWatchlistModel(WatchlistSymbolsRootMemento memento)
        {
            _memento = memento;
        }

        public string Key => "cached";

        public string Name => "Watchlist";

        /// <summary>
        /// A null symbol list in the memento yields an empty array; each entry contributes its
        /// SymbolName, null included.
        /// </summary>
        public string[] Symbols => (_memento.Symbols ?? new WatchlistSymbolMemento[0]).Select(s => s.SymbolName).ToArray();

        public bool IsEditable => false;

        public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

        public event Action SortOrderChanged;

        public event Action<string> NameChanged;
    }
}
