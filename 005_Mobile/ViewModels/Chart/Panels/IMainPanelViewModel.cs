/*
 * Adds to the common panel contract what only the main price panel carries: its bid and ask lines,
 * loading, plot type and scrolling state, the price scrollables, the trade targets, hanging
 * request warnings, its title and the Ichimoku clouds.
 */
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IMainPanelViewModel : IPanelViewModel
    {
        /// <summary>
        /// The wrapper hands out the line view model meant for the UI thread; its price may be
        /// null.
        /// </summary>
        IPriceLineViewModelWrapper AskLineViewModelWrapper { get; }

        IPriceLineViewModelWrapper BidLineViewModelWrapper { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        IPlotTypeViewModel PlotTypeViewModel { get; }

        bool ShowTickVolume { get; }

        IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel { get; }

        IChartPriceScrollablesViewModel ChartPriceScrollables { get; }

        /// <summary>
        /// In MainPanelViewModel this is null while no target is set or the Targets option is off.
        /// </summary>
        ITradingCentralTargetViewModel TradingCentralTarget { get; }

        /// <summary>
        /// In MainPanelViewModel this is null while no target is set or the Targets option is off.
        /// </summary>
        IBbspTargetViewModel BbspTarget { get; }

        IChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel { get; }

        IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }

        ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel { get; }
    }
}
