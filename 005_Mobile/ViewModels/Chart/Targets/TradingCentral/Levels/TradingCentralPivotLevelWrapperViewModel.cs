/*
 * Gives the pivot level of a Trading Central target its own type. It adds nothing to the shared
 * level wrapper, which gets the level, the panel context and the chart colours unchanged.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    /// <summary>The pivot level of a Trading Central target.</summary>
    public sealed class TradingCentralPivotLevelWrapperViewModel : TradingCentralLevelWrapperViewModel
    {
        public TradingCentralPivotLevelWrapperViewModel(ITradingCentralLevelViewModel tradingCentralLevelViewModel,
                                                        IPanelContext panelContext,
                                                        IChartColorsViewModel colorsViewModel)
            : base(tradingCentralLevelViewModel, panelContext, colorsViewModel)
        {
        }
    }
}
