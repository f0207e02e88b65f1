/*
 * Contract for the market depth card: whether depth applies to the symbol, its book rows, trading
 * availability, and a command that opens the full depth page.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewMarketDepthCardViewModel : INotifyPropertyChanged
    {
        bool IsEnabledForSymbol { get; }

        MarketDepthCollectionViewModel CollectionViewModel { get; }

        MarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }

        IMobileCommand NavigateToMarketDepthPageCommand { get; }
    }
}
