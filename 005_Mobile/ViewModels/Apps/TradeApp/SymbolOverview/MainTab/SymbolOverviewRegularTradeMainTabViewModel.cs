/*
 * The main tab for regular trading. Its main card pairs the base class's trade header with a buy
 * and sell panel over the same quotes, and a tap on a side opens a new order for this symbol on
 * that side.
 */
using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The main tab with sell and buy buttons that open a new order.
    /// </summary>
    public sealed class SymbolOverviewRegularTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase
    {
        public SymbolOverviewRegularTradeMainTabViewModel(ISymbol symbol, SymbolOverviewServices services, MarketDepthTradingAvailabilityViewModel availability)
            : base(symbol, services, availability)
        {
            // The base constructor has already run, so the header and quotes used here are already
            // set.
            SymbolOverviewMainCardViewModel = new SymbolOverviewRegularTradeMainCardViewModel(
                SymbolTradeHeaderViewModel,
                new SymbolRegularTradeViewModel(QuotesViewModel, side => services.OpenOrder(symbol, side)));
        }

        public ISymbolOverviewRegularTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
