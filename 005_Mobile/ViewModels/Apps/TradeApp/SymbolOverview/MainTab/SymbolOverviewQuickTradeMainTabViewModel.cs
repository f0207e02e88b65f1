using Common.Domain.Symbols;
using Common.Domain.Trade;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The main tab with quick trade buttons: a double tap sends a market order of the size set beside them.
    /// </summary>
    public sealed class SymbolOverviewQuickTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase
    {
        public SymbolOverviewQuickTradeMainTabViewModel(ISymbol symbol, SymbolOverviewServices services, MarketDepthTradingAvailabilityViewModel availability)
            : base(symbol, services, availability)
        {
            var size = new SizeControlViewModel(
                new SizeValuesViewModel(1000m, 1000m, 10000000m, 1000m, "Units", new[] { 1000m, 10000m, 100000m, 1000000m }),
                "Quantity",
                "Units");
            SymbolOverviewMainCardViewModel = new SymbolOverviewQuickTradeMainCardViewModel(
                SymbolTradeHeaderViewModel,
                new SymbolQuickTradeViewModel(QuotesViewModel, size, false, (side, volume) => services.TradeServices.Send(
                    new NewOrderRequest(symbol, OrderType.Market, side, volume, null, null, null, false, null, null))));
        }

        public ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
