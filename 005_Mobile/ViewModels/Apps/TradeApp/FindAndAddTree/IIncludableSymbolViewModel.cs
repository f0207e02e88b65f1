using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Whether a symbol is to be in the current watchlist once the picker is applied.
    /// </summary>
    public interface IIncludableSymbolViewModel : INotifyPropertyChanged
    {
        bool IsIncluded { get; set; }

        IMobileCommand ToggleIsIncludedCommand { get; }
    }
}
