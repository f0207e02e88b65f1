using System.ComponentModel;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    /// <summary>
    /// Sell and buy buttons with their prices; each opens a new order on that side.
    /// </summary>
    public interface ISymbolRegularTradeViewModel : INotifyPropertyChanged
    {
        ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        IMobileCommand SellCommand { get; }

        IMobileCommand BuyCommand { get; }
    }
}
