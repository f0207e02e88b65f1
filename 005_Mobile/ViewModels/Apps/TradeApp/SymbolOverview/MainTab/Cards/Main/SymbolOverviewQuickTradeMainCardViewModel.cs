/*
 * Holds the two parts of the quick trade main card exactly as they are passed in. It creates and
 * disposes nothing, so both parts stay owned by the caller and may be shared with other view
 * models.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    public sealed class SymbolOverviewQuickTradeMainCardViewModel : ViewModelBase, ISymbolOverviewQuickTradeMainCardViewModel
    {
        public SymbolOverviewQuickTradeMainCardViewModel(ISymbolTradeHeaderViewModel symbolTradeHeaderViewModel, ISymbolQuickTradeViewModel tradeViewModel)
        {
            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModel;
            TradeViewModel = tradeViewModel;
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolQuickTradeViewModel TradeViewModel { get; }
    }
}
