/*
 * Shows the positions tab for the main positions view model, with all behaviour inherited from the
 * shared base.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class MainPositionsTabView : PositionsTabViewBase<MainPositionsTabViewModel>
    {
    }
}
