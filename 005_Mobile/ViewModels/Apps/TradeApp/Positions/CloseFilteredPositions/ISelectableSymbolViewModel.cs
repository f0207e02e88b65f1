/*
 * One tickable symbol in the symbol filter, with a label and a command that flips its tick.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface ISelectableSymbolViewModel : INotifyPropertyChanged
    {
        string SymbolNameWithPositionsCount { get; }

        bool IsSelected { get; set; }

        IMobileCommand ToggleSelectedCommand { get; }
    }
}
