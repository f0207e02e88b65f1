/*
 * Runs the crosshair tools panel on top of the chart's crosshair tool model, whose Prime and
 * Measure crosshairs are read through the panel context on every access. TurnOn places Prime, and
 * the distance command copies Prime's position into Measure. Both crosshairs' Updated events
 * re-raise the distance texts and the command's executable state, and once Prime is inactive the
 * turnedOff callback runs. Dispose removes both handlers.
 */
using System;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The crosshair tool: turned on, the crosshair stands on the last bar at its close; distance measuring places a
    /// second crosshair there, which the finger then moves, and tells the bars and pips between the two. Turned off (here or
    /// by a tap on the chart), the crosshairs go and the main tools come back.
    /// </summary>
    public sealed class ChartCrosshairToolsPanelViewModel : ViewModelBase, IChartCrosshairToolsPanelViewModel, IDisposable
    {
        private readonly IPanelContext _panelContext;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly Action _turnedOff;
        private readonly MobileCommand _turnOnDistanceMeasureCommand;

        public ChartCrosshairToolsPanelViewModel(IChartColorsViewModel colorsViewModel, IPanelContext panelContext, ISymbolQuoteSource quoteSource,
                                                 Action turnedOff)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _panelContext = panelContext;
            _quoteSource = quoteSource;
            _turnedOff = turnedOff;
            // Measure starts on Prime's panel, bar and price, so both distances read zero until it
            // moves; the command can run only while Prime is active.
            _turnOnDistanceMeasureCommand = new MobileCommand(() => Measure.Update(Prime.PanelId, Prime.XIndex, Prime.Price), () => Prime.IsActive);
            TurnOffDistanceMeasureCommand = new MobileCommand(() => Measure.Deactivate());
            TurnOffCommand = new MobileCommand(() =>
            {
                Measure.Deactivate();
                Prime.Deactivate();
            });
            Prime.Updated += OnCrosshairUpdated;
            Measure.Updated += OnCrosshairUpdated;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public bool IsDistanceMeasureActive => Measure.IsActive;

        /// <summary>
        /// For example, Measure on bar 120 and Prime on bar 95 give "25 bars"; which one is further
        /// right does not matter.
        /// </summary>
        public string PeriodDistanceString => IsDistanceMeasureActive ? Math.Abs(Measure.XIndex - Prime.XIndex) + " bars" : string.Empty;

        public string PipsOrPointsString
        {
            get
            {
                if (!IsDistanceMeasureActive)
                {
                    return string.Empty;
                }

                string symbolName = _panelContext.ChartContext.SymbolName;
                // The pip size falls back to 0 when the chart has no symbol name or no quotes for
                // it, which makes the text below empty.
                decimal pipSize = symbolName != null && _quoteSource.TryGetQuotes(symbolName, out Quote bid, out _) ? bid.DigitsInfo.PipSize : 0m;
                // Signed, one decimal, formatted with the current culture: Measure at 1.1050,
                // Prime at 1.1000 and a pip size of 0.0001 give "50.0 pips", and the reverse gives
                // "-50.0 pips".
                return pipSize > 0 ? ((decimal)(Measure.Price - Prime.Price) / pipSize).ToString("0.0") + " pips" : string.Empty;
            }
        }

        public IMobileCommand TurnOnDistanceMeasureCommand => _turnOnDistanceMeasureCommand;

        public IMobileCommand TurnOffDistanceMeasureCommand { get; }

        public IMobileCommand TurnOffCommand { get; }

        private CrosshairModel Prime => _panelContext.ChartContext.CrosshairToolModel.Prime;

        private CrosshairModel Measure => _panelContext.ChartContext.CrosshairToolModel.Measure;

        /// <summary>Puts the crosshair on the last bar, at its close.</summary>
        public void TurnOn()
        {
            var bars = _panelContext.ChartContext.UIThreadDataManager;
            // With no bars, last is -1 and the crosshair goes to bar 0 at price 0; with 500 bars
            // it goes to bar 499 at that bar's close.
            int last = bars.RecordCount - 1;
            Prime.Update(_panelContext.PanelId, Math.Max(last, 0), last >= 0 ? bars.Close[last] : 0);
        }

        public void Dispose()
        {
            Prime.Updated -= OnCrosshairUpdated;
            Measure.Updated -= OnCrosshairUpdated;
        }

        private void OnCrosshairUpdated()
        {
            RaisePropertyChanged(nameof(IsDistanceMeasureActive));
            RaisePropertyChanged(nameof(PeriodDistanceString));
            RaisePropertyChanged(nameof(PipsOrPointsString));
            _turnOnDistanceMeasureCommand.RaiseCanExecuteChanged();
            // Runs on every update seen while Prime is inactive, whichever crosshair raised it.
            if (!Prime.IsActive)
            {
                _turnedOff();
            }
        }
    }
}
