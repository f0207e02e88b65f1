/*
 * Contract for the main card in regular trade mode: the symbol's trade header above the regular
 * buy and sell panel.
 */
using System.ComponentModel;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    public interface ISymbolOverviewRegularTradeMainCardViewModel : INotifyPropertyChanged
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        ISymbolRegularTradeViewModel TradeViewModel { get; }
    }
}
