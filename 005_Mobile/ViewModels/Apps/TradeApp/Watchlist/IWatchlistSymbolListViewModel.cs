using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The symbol rows of the current watchlist.
    /// </summary>
    public interface IWatchlistSymbolListViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IWatchlistSymbolViewModelBase> Items { get; }

        bool IsLoading { get; }
    }
}
