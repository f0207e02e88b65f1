using System.Collections.Generic;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// The symbols with open positions, narrowed by the search text, each to tick.
    /// </summary>
    public interface ISymbolSearchViewModel : INotifyPropertyChanged
    {
        string SymbolSearchText { get; set; }

        string FindSymbolHint { get; }

        IMobileCommand ClearSymbolSearchTextCommand { get; }

        IReadOnlyList<ISelectableSymbolViewModel> SelectableSymbolsList { get; }

        bool AreAllSymbolsSelected { get; }

        IMobileCommand ToggleAreAllSymbolsSelectedCommand { get; }
    }
}
