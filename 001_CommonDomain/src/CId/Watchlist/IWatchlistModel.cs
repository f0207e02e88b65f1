using Common.Domain.Application.Events;
using System;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Watchlists are identified by Key; Name can change and raises NameChanged.
    /// </summary>
    public  interface IWatchlistModel
    {
        string Key { get; }

        string Name { get; }

        string[] Symbols { get; }
        /// <summary>
        /// When false, the list must not be changed through the manager service.
        /// </summary>
        bool IsEditable { get; }

        /// <summary>
        /// Event occurs when order of symbols changed for watchlist.
        /// </summary>
        IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent { get; }

        /// <summary>
        /// Occurs when position of watchlist in UI has been changed. This event is for internal use only, select SymbolOrderModifier to make watchlist move by user in UI.
        /// </summary>
        event Action SortOrderChanged;

        /// <summary>
        /// Occurs when watchlist name changed
        /// </summary>
        event Action<string> NameChanged;
    }
}
