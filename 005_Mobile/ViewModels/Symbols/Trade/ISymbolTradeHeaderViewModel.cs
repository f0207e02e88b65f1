using System.ComponentModel;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The header over the trade buttons: the symbol's facts and its prices.
    /// </summary>
    public interface ISymbolTradeHeaderViewModel : INotifyPropertyChanged
    {
        ISymbolInfoViewModel InfoViewModel { get; }

        ISymbolQuotesViewModel QuotesViewModel { get; }

        FavoriteButtonStatus FavoriteButtonStatus { get; }

        StatusButtonStatus StatusButtonStatus { get; }
    }
}
