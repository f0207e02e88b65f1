/*
 * Builds the controller that reacts to taps on a panel's price lines, from the panel context, the
 * items view model and the grid area.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
    public interface IChartPriceScrollableCollectionControllerFactory
    {
        IChartPriceScrollableCollectionController Create(IPanelContext panelContext, IChartPriceScrollablesViewModel chartPriceScrollables, IGridArea gridArea);
    }
}
