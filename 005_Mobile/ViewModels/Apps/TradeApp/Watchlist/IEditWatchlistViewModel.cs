using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The watchlist editor: reorders the symbols and adds new ones.
    /// </summary>
    public interface IEditWatchlistViewModel : INotifyPropertyChanged
    {
        IMobileCommand AddSymbolsCommand { get; }

        /// <summary>Moves the symbol at <paramref name="fromIndex"/> to <paramref name="toIndex"/>.</summary>
        void Move(int fromIndex, int toIndex);
    }
}
