/*
 * Declares main and per-symbol history tab views, each reusing the shared tab base unchanged.
 */
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class MainHistoryTabView : HistoryTabViewBase<MainHistoryTabViewModel>
    {
    }

    public class SymbolHistoryTabView : HistoryTabViewBase<SymbolHistoryTabViewModel>
    {
    }
}
