/*
 * Holds the header and the regular trade panel exactly as they are passed in. It creates and
 * disposes nothing, so both stay owned by the caller; the regular tab shares this header with its
 * base class.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    public sealed class SymbolOverviewRegularTradeMainCardViewModel : ViewModelBase, ISymbolOverviewRegularTradeMainCardViewModel
    {
        public SymbolOverviewRegularTradeMainCardViewModel(ISymbolTradeHeaderViewModel symbolTradeHeaderViewModel, ISymbolRegularTradeViewModel tradeViewModel)
        {
            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModel;
            TradeViewModel = tradeViewModel;
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolRegularTradeViewModel TradeViewModel { get; }
    }
}
