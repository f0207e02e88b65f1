using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The main tab with quick trade buttons: a tap or a double tap (as the quick trade settings say) sends a market
    /// order of the size set beside them, with the stop loss and take profit the settings give in pips.
    /// </summary>
    public sealed class SymbolOverviewQuickTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase
    {
        public SymbolOverviewQuickTradeMainTabViewModel(ISymbol symbol, SymbolOverviewServices services, MarketDepthTradingAvailabilityViewModel availability)
            : base(symbol, services, availability)
        {
            SymbolOverviewMainCardViewModel = new SymbolOverviewQuickTradeMainCardViewModel(
                SymbolTradeHeaderViewModel, services.CreateQuickTrade(symbol, QuotesViewModel, services.CreateTradeSize(symbol)));
        }

        public ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
