/*
 * Registers the factory in the container. Each call makes a new controller that subscribes to the
 * grid area's touches and must be disposed to unsubscribe.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
    [Export(typeof(IChartPriceScrollableCollectionControllerFactory))]
    public sealed class ChartPriceScrollableCollectionControllerFactory : IChartPriceScrollableCollectionControllerFactory
    {
        public IChartPriceScrollableCollectionController Create(IPanelContext panelContext, IChartPriceScrollablesViewModel chartPriceScrollables, IGridArea gridArea)
        {
            return new ChartPriceScrollableCollectionController(panelContext, chartPriceScrollables, gridArea);
        }
    }
}
