using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// A watchlist in the watchlist picker.
    /// </summary>
    public interface IWatchlistViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        /// <summary>False for the built-in watchlists the user cannot delete.</summary>
        bool IsRemovable { get; }

        IMobileCommand RemoveWatchlistCommand { get; }

        /// <summary>Renames the watchlist.</summary>
        IMobileCommand EditWatchlistCommand { get; }
    }
}
