/*
 * Builds the crosshair controller of one chart panel from its main-panel flag, panel context,
 * crosshair tool view model and grid area.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair.Tool;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    public interface ICrosshairPanelControllerFactory
    {
        ICrosshairPanelController Create(bool isMainPanel, IPanelContext panelContext, ICrosshairToolPanelViewModel crosshairToolPanelViewModel, IGridArea gridArea);
    }
}
