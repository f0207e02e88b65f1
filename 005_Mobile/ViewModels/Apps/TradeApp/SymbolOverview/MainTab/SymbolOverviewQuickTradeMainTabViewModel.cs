using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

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
            IQuickTradeSettingsService settings = services.QuickTradeSettings;
            decimal pipSize = symbol.GetDigitsInfo().PipSize;
            var size = new SizeControlViewModel(
                new SizeValuesViewModel(1000m, 1000m, 10000000m, 1000m, "Units", new[] { 1000m, 10000m, 100000m, 1000000m }),
                "Quantity",
                "Units");
            SymbolOverviewMainCardViewModel = new SymbolOverviewQuickTradeMainCardViewModel(
                SymbolTradeHeaderViewModel,
                new SymbolQuickTradeViewModel(QuotesViewModel, size, settings.Mode == QuickTradeMode.SingleTap, (side, volume) =>
                {
                    // The protections are measured from the price the order fills at.
                    decimal? price = side == TradeSide.Buy ? QuotesViewModel.Ask?.Price : QuotesViewModel.Bid?.Price;
                    decimal direction = side == TradeSide.Buy ? 1m : -1m;
                    decimal? takeProfit = settings.IsTakeProfitEnabled ? price + direction * settings.TakeProfitPips * pipSize : null;
                    decimal? stopLoss = settings.IsStopLossEnabled ? price - direction * settings.StopLossPips * pipSize : null;
                    // With the market range on, the order fills only within that many pips of the price shown.
                    services.TradeServices.Send(new NewOrderRequest(symbol, OrderType.Market, side, volume, settings.IsMarketRangeEnabled ? price : null, takeProfit,
                        stopLoss, settings.IsStopLossEnabled && settings.IsTrailingStopLoss, null, null, settings.IsMarketRangeEnabled ? settings.MarketRangePips : null),
                        "Quick trade");
                }));
        }

        public ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
