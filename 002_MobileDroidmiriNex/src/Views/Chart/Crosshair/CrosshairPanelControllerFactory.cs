/*
 * Exported to the container as ICrosshairPanelControllerFactory. Each Create call builds a new
 * CrosshairPanelController, which subscribes to the grid area's touches until it is disposed.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair.Tool;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    [Export(typeof(ICrosshairPanelControllerFactory))]
    public sealed class CrosshairPanelControllerFactory : ICrosshairPanelControllerFactory
    {
        public ICrosshairPanelController Create(bool isMainPanel, IPanelContext panelContext, ICrosshairToolPanelViewModel crosshairToolPanelViewModel, IGridArea gridArea)
        {
            return new CrosshairPanelController(panelContext, crosshairToolPanelViewModel, gridArea);
        }
    }
}
