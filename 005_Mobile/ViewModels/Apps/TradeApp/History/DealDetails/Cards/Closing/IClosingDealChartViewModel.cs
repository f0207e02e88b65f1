/*
 * Read by the chart view to draw a closed deal's bars and fill markers.
 */
using System.Collections.Generic;
using Common.Domain.User;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// The bars around a closed deal and the deal's fills drawn over them.
    /// </summary>
    public interface IClosingDealChartViewModel
    {
        /// <summary>
        /// False until bars arrive, and stays false when none are returned.
        /// </summary>
        bool IsDataLoaded { get; }

        int TrendBarsCount { get; }

        /// <summary>
        /// Null until loading finishes; after that it covers the bars and every point.
        /// </summary>
        MinMax? MinMax { get; }

        IViewPort ViewPort { get; }

        IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        /// <summary>
        /// Nullable here, though ClosingDealChartViewModel always sets a value.
        /// </summary>
        TimeFrame? TimeFrame { get; }

        string TimeFrameDisplayName { get; }

        IUIThreadDataManager UIThreadDataManager { get; }

        IUserTimeOffsetService UserTimeOffsetService { get; }

        List<IClosingDealChartPointViewModel> Points { get; }

        bool DealHasProfit { get; }
    }
}
