/*
 * Builds a chart of a closed deal. The constructor picks a time frame from the deal's length,
 * makes the two fill points and starts loading bars in the background. When the bars arrive on the
 * UI thread, they go into the data manager, the price range is widened to cover the bars and both
 * fills, and the view port is sized to the bar count. Every property is then announced. Until then
 * IsDataLoaded is false and MinMax is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// The server's bars from a little before the deal opened until now, in the smallest time frame that shows the
    /// deal in a few dozen bars, with the deal's opening and closing fills as its points.
    /// </summary>
    public sealed class ClosingDealChartViewModel : ViewModelBase, IClosingDealChartViewModel
    {
        /// <summary>
        /// The most bars the deal may span in the chosen time frame.
        /// </summary>
        private const int BarsAcrossTheDeal = 40;
        /// <summary>
        /// Extra bars requested beyond the deal's span.
        /// </summary>
        private const int BarsBeforeTheDeal = 5;
        /// <summary>
        /// Upper bound on the bars requested, however long ago the deal opened.
        /// </summary>
        private const int MaxBars = 500;

        private readonly UIThreadDataManager _dataManager = new UIThreadDataManager();
        /// <summary>
        /// Shared by the view port and the later update, so its bar distance sets the chart width.
        /// </summary>
        private readonly ZoomParameters _zoomParameters = new ZoomParameters(1, 1, 1);
        private readonly ViewPort _viewPort;
        private readonly TradeDeal _deal;
        private bool _isDataLoaded;
        private MinMax? _minMax;

        public ClosingDealChartViewModel(TradeDeal deal, ITrendBarSource trendBarSource, IUIThreadDispatcher uiThreadDispatcher,
            IUserTimeOffsetService userTimeOffsetService)
        {
            _deal = deal;
            _viewPort = new ViewPort(_zoomParameters);
            UserTimeOffsetService = userTimeOffsetService;
            // Both lambdas run on each use, so the times reflect whatever bars are loaded and the
            // offset in force at that moment.
            DateTimeTransformationCalculator = new DateTimeTransformationCalculator(
                () => _dataManager.OpenTime.Select(time => time.UtcDateTime).ToArray(), () => userTimeOffsetService.UserTimeOffset);
            TimeSpan duration = deal.CloseTimeUtc - deal.OpenTimeUtc;
            // Enum.GetValues returns values in ascending order, and each value is read as minutes,
            // so this picks the smallest frame that spans the deal in at most 40 bars. A
            // 300-minute deal skips a 5-minute frame (60 bars) and takes a 15-minute one (20
            // bars), if both exist. Longer deals fall back to W1, so TimeFrame is never null.
            TimeFrame = Enum.GetValues(typeof(TimeFrame)).Cast<TimeFrame>()
                .FirstOrDefault(frame => duration.TotalMinutes / (int)frame <= BarsAcrossTheDeal, Closing.TimeFrame.W1);
            var digits = deal.Symbol.GetDigitsInfo();
            string volume = deal.Volume.ToString("#,0.##", System.Globalization.CultureInfo.CurrentCulture);
            TradeSide closingSide = deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;
            // The opening fill uses the deal's side and the closing fill the opposite one; both
            // show the same volume.
            Points = new List<IClosingDealChartPointViewModel>
            {
                new Point(deal.OpenTimeUtc, (double)deal.EntryPrice, deal.TradeSide, digits.FormatPrice(deal.EntryPrice), volume),
                new Point(deal.CloseTimeUtc, (double)deal.ClosePrice, closingSide, digits.FormatPrice(deal.ClosePrice), volume)
            };
            _ = LoadAsync(trendBarSource, uiThreadDispatcher);
        }

        public bool IsDataLoaded => _isDataLoaded;

        public int TrendBarsCount => _dataManager.RecordCount;

        public MinMax? MinMax => _minMax;

        public IViewPort ViewPort => _viewPort;

        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        public TimeFrame? TimeFrame { get; }

        public string TimeFrameDisplayName => TimeFrame?.ToString().ToLowerInvariant();

        public IUIThreadDataManager UIThreadDataManager => _dataManager;

        public IUserTimeOffsetService UserTimeOffsetService { get; }

        public List<IClosingDealChartPointViewModel> Points { get; }

        public bool DealHasProfit => _deal.NetProfit > 0;

        private async Task LoadAsync(ITrendBarSource trendBarSource, IUIThreadDispatcher uiThreadDispatcher)
        {
            int minutes = (int)TimeFrame.Value;
            // Requests the bars from the opening until now, plus the extra bars and one more, up
            // to the cap. A 15-minute frame with the deal opened 600 minutes ago asks for 40 + 5 +
            // 1 = 46.
            int count = Math.Min(MaxBars, (int)((DateTime.UtcNow - _deal.OpenTimeUtc).TotalMinutes / minutes) + BarsBeforeTheDeal + 1);
            IReadOnlyList<TrendBar> bars = await trendBarSource.GetTrendBarsAsync(_deal.Symbol.Name, minutes, count, PublicCancellationToken.None);
            // The data manager and the bound properties are touched only on the UI thread.
            await uiThreadDispatcher.ExecuteAsync(() =>
            {
                _dataManager.Load(bars);
                // Starting from the fill prices keeps both points inside the range even when there
                // are no bars.
                Chart.MinMax range = Points.Aggregate(Chart.MinMax.Empty, (current, point) => current.Add(point.Price));
                _minMax = bars.Aggregate(range, (current, bar) => current.Add(bar.Low).Add(bar.High));
                _viewPort.Update(new ChartXCoordinate(0, 0), bars.Count * _zoomParameters.BarDistance, bars.Count, _zoomParameters);
                // With no bars the range still covers the fills, but the chart reports no data.
                _isDataLoaded = bars.Count > 0;
                RaisePropertyChanged(string.Empty);
            });
        }

        private sealed class Point : IClosingDealChartPointViewModel
        {
            public Point(DateTime time, double price, TradeSide tradeSide, string priceDisplayName, string volume)
            {
                Time = time;
                Price = price;
                TradeSide = tradeSide;
                PriceDisplayName = priceDisplayName;
                Volume = volume;
            }

            public DateTime Time { get; }

            public double Price { get; }

            public TradeSide TradeSide { get; }

            public string PriceDisplayName { get; }

            public string Volume { get; }
        }
    }
}
