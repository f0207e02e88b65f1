/*
 * Shows the positions tab for one symbol, with all behaviour inherited from the shared base.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class SymbolPositionsTabView : PositionsTabViewBase<SymbolPositionsTabViewModel>
    {
    }
}
