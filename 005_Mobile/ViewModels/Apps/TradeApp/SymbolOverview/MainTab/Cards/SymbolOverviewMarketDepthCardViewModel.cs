using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The top of the symbol's order book; its button opens the whole book on the same rows.
    /// </summary>
    public sealed class SymbolOverviewMarketDepthCardViewModel : ViewModelBase, ISymbolOverviewMarketDepthCardViewModel
    {
        public SymbolOverviewMarketDepthCardViewModel(
            ISymbol symbol,
            MarketDepthTradingAvailabilityViewModel availability,
            INavigationService navigationService)
        {
            CollectionViewModel = new MarketDepthCollectionViewModel();
            MarketDepthTradingAvailabilityViewModel = availability;
            NavigateToMarketDepthPageCommand = new MobileCommand(
                () => navigationService.Navigate(new MarketDepthPageViewModel(symbol, CollectionViewModel)));
        }

        public bool IsEnabledForSymbol => true;

        public MarketDepthCollectionViewModel CollectionViewModel { get; }

        public MarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }

        public IMobileCommand NavigateToMarketDepthPageCommand { get; }
    }
}
