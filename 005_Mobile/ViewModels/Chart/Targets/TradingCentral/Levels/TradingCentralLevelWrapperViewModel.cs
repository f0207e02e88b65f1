/*
 * Pairs a target level with the chart panel it is drawn on and the chart colors, so the level can
 * be placed without changing the level view model itself. The levels collection holds these
 * wrappers. Unlike BbspLevelViewModel, it has no tap command, and since it is not sealed, it can
 * be extended.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    /// <summary>
    /// A Trading Central level placed on a chart panel.
    /// </summary>
    public class TradingCentralLevelWrapperViewModel : ViewModelBase
    {
        public TradingCentralLevelWrapperViewModel(ITradingCentralLevelViewModel tradingCentralLevelViewModel,
                                                   IPanelContext panelContext,
                                                   IChartColorsViewModel colorsViewModel)
        {
            TradingCentralLevelViewModel = tradingCentralLevelViewModel;
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
        }

        public ITradingCentralLevelViewModel TradingCentralLevelViewModel { get; }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel ColorsViewModel { get; }
    }
}
