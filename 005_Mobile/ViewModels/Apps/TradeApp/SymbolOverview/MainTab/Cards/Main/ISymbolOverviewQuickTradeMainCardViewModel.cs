/*
 * Contract for the main card in quick trade mode: the symbol's trade header above a quick trade
 * panel.
 */
using System.ComponentModel;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    public interface ISymbolOverviewQuickTradeMainCardViewModel : INotifyPropertyChanged
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        ISymbolQuickTradeViewModel TradeViewModel { get; }
    }
}
