/*
 * Pairs the quick and regular trade view models. Quick trade counts as enabled only when a quick
 * trade view model was given, so passing null turns it off.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Symbols.Trade
{
    public sealed class SymbolTradeViewModel : ViewModelBase, ISymbolTradeViewModel
    {
        public SymbolTradeViewModel(ISymbolQuickTradeViewModel quickTradeViewModel, ISymbolRegularTradeViewModel regularTradeViewModel)
        {
            QuickTradeViewModel = quickTradeViewModel;
            RegularTradeViewModel = regularTradeViewModel;
        }

        public bool IsQuickTradeEnabled => QuickTradeViewModel != null;

        public ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        public ISymbolRegularTradeViewModel RegularTradeViewModel { get; }
    }
}
