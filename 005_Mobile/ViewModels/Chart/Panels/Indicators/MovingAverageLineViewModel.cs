/*
 * Keeps one moving-average indicator's line: it picks a price series from the panel's data
 * manager, runs MovingAverageCalculator over it and hands the whole result to the line's data
 * series. The constructor subscribes to the indicator and computes once; an indicator change
 * rebuilds the line's look and its values, and the owner calls Recalculate when the bars change.
 * Dispose must be called to drop the subscription to the indicator.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Chart;
using Common.Domain.DataSeries;
using Common.Indicators.Internals;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.IndicatorList;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>
    /// The line of a moving average indicator over the panel's bars, recalculated when the bars or the indicator's
    /// parameters change.
    /// </summary>
    public sealed class MovingAverageLineViewModel : IIndicatorLineViewModel, IDisposable
    {
        /// <summary>
        /// Width in Diu units handed to LineParameters for every line.
        /// </summary>
        private const double LineWidthInDiu = 1.5;
        private readonly ChartIndicator _indicator;
        /// <summary>
        /// Taken once from the panel's chart context; every recalculation reads its Open, High, Low
        /// or Close list.
        /// </summary>
        private readonly IUIThreadReadOnlyDataManager _dataManager;

        public MovingAverageLineViewModel(ChartIndicator indicator, IPanelContext panelContext)
        {
            _indicator = indicator;
            PanelContext = panelContext;
            _dataManager = panelContext.ChartContext.UIThreadDataManager;
            // Subscribed before the first calculation, and removed only in Dispose.
            _indicator.Changed += OnIndicatorChanged;
            Line = CreateLine();
            Recalculate();
        }

        public ChartIndicator Indicator => _indicator;

        public IPanelContext PanelContext { get; }

        public WritableDataSeries<double> DataSeries { get; } = new WritableDataSeries<double>();

        public IndicatorLine Line { get; private set; }

        public void Recalculate()
        {
            // The indicator's Source value chooses the series; any other value, including null or
            // a non-string, falls back to Close.
            IReadOnlyList<double> source = (_indicator.Source.Value as string) switch
            {
                "Open" => _dataManager.Open,
                "High" => _dataManager.High,
                "Low" => _dataManager.Low,
                _ => _dataManager.Close
            };
            // An indicator without a moving average type is averaged as Simple.
            var type = _indicator.MovingAverage?.Value is MovingAverageType movingAverageType ? movingAverageType : MovingAverageType.Simple;
            // Periods are passed unchanged; the calculator raises anything below 1 to 1.
            DataSeries.ResetValues(MovingAverageCalculator.Calculate(source, _indicator.Periods.Value, type));
        }

        public void Dispose()
        {
            _indicator.Changed -= OnIndicatorChanged;
        }

        private IndicatorLine CreateLine()
        {
            return new IndicatorLine(new LineParameters(_indicator.Color.Color, LineWidthInDiu), IndicatorLineStyle.Solid);
        }

        /// <summary>
        /// IndicatorLine is immutable, so a new one is built to pick up a changed color, then the
        /// values are recomputed for the new parameters.
        /// </summary>
        private void OnIndicatorChanged(ChartIndicator indicator)
        {
            Line = CreateLine();
            Recalculate();
        }
    }
}
