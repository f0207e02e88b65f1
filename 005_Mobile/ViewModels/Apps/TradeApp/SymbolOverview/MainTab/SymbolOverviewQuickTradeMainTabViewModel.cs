using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The main tab with quick trade buttons: a double tap trades the size set beside them.
    /// </summary>
    public sealed class SymbolOverviewQuickTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase
    {
        public SymbolOverviewQuickTradeMainTabViewModel(ISymbol symbol, SymbolOverviewServices services, MarketDepthTradingAvailabilityViewModel availability)
            : base(symbol, services, availability)
        {
            var size = new SizeControlViewModel(
                new SizeValuesViewModel(0.01m, 0.01m, 100m, 0.01m, "Lots", new[] { 0.01m, 0.1m, 0.5m, 1m, 5m, 10m }),
                "Quantity",
                "Lots");
            SymbolOverviewMainCardViewModel = new SymbolOverviewQuickTradeMainCardViewModel(
                SymbolTradeHeaderViewModel,
                new SymbolQuickTradeViewModel(QuotesViewModel, size, false, (side, volume) => services.OpenOrder(symbol, side)));
        }

        public ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
