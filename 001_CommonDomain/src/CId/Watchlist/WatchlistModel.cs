/*
 * Holds one watchlist's name and ordered symbols, and bumps Version on every rename or symbol
 * change. Listeners are notified by kind of change: NameChanged on a rename, SymbolsChangedEvent
 * on any symbol change, and SortOrderChanged as well when the new symbols are the same set as
 * before.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// A watchlist and its symbols in their order; tells its listeners when they change.
    /// </summary>
    public sealed class WatchlistModel : IDynamicWatchlistModel
    {
        private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();
        private readonly List<string> _symbols;
        private string _name;

        public WatchlistModel(long id, string name, string brokerName, int sortOrder, bool isEditable, IEnumerable<string> symbols)
        {
            Id = id;
            _name = name;
            BrokerName = brokerName;
            SortOrder = sortOrder;
            IsEditable = isEditable;
            _symbols = new List<string>(symbols);
        }

        public event Action SortOrderChanged;

        public event Action<string> NameChanged;

        /// <summary>
        /// Built from the id, so a list with Id 42 has the key watchlist-42. Symbol listeners
        /// receive this key.
        /// </summary>
        public string Key => "watchlist-" + Id;

        public string Name => _name;

        /// <summary>
        /// Returns a copy, so callers cannot change the held list.
        /// </summary>
        public string[] Symbols => _symbols.ToArray();

        public bool IsEditable { get; }

        public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

        public string BrokerName { get; }

        public int SortOrder { get; }

        public long Id { get; }

        public long Version { get; private set; }

        public void Rename(string name)
        {
            _name = name;
            Version++;
            NameChanged?.Invoke(name);
        }

        /// <summary>
        /// Replaces the symbols with the given ones in the given order.
        /// </summary>
        public void SetSymbols(IEnumerable<string> symbols)
        {
            var newSymbols = new List<string>(symbols);
            // True when both the count and the set of names are unchanged, so only the order can
            // differ. For example, [A, B, C] to [C, A, B] counts, and so does passing the same
            // list again. With duplicates, [A, A, B] to [A, B, B] also counts, because both hold
            // the set {A, B}.
            bool reordered = newSymbols.Count == _symbols.Count && new HashSet<string>(newSymbols).SetEquals(_symbols);
            _symbols.Clear();
            _symbols.AddRange(newSymbols);
            Version++;
            // Symbol listeners are always told before SortOrderChanged fires.
            _symbolsChangedEvent.ForEachListener(l => l.OnSymbolsChanged(Key));
            if (reordered)
            {
                SortOrderChanged?.Invoke();
            }
        }
    }
}
