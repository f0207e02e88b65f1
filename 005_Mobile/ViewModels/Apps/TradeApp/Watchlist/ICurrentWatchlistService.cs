using System;
using Common.Domain.CId.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The watchlist the user is looking at, shared by the watchlist tab, its editor and the symbol picker.
    /// </summary>
    public interface ICurrentWatchlistService
    {
        /// <summary>Null while there is no watchlist yet.</summary>
        IWatchlistModel Current { get; set; }

        event Action CurrentChanged;
    }
}
