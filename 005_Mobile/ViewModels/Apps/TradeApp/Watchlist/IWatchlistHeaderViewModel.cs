using System.Collections.Generic;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The top of the watchlist tab: the watchlist picker and the add and edit buttons.
    /// </summary>
    public interface IWatchlistHeaderViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IWatchlistViewModel> Watchlists { get; }

        IWatchlistViewModel SelectedWatchlist { get; set; }

        bool WatchlistsAreReady { get; }

        IMobileCommand AddSymbolsCommand { get; }

        IMobileCommand EditSymbolsCommand { get; }

        IMobileCommand CreateWatchlistCommand { get; }
    }
}
