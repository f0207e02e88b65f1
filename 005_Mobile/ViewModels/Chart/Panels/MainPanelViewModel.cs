/*
 * Builds the main panel's child view models from the chart context, options, colors and services,
 * then keeps them in step with option changes, indicator list changes and chart context property
 * changes. Callers drive the rest: SetLoading and UpdateBars recalculate the moving-average lines
 * and move the view, SetQuotes moves the bid and ask lines, and the two target setters store the
 * latest target so it can be rebuilt whenever options change. A shown target exists only while the
 * Targets option is on. Dispose unhooks every handler, disposes owned children and clears the
 * indicator lines on the UI thread.
 */
using System;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Converters;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// The chart's main panel: the bars with their price axis, the ask and bid lines, the crosshair, the symbol's
    /// positions and price alerts at their prices, the indicator lines drawn over the bars, the symbol's Trading Central and BBSP
    /// targets while targets are shown, and the title with the symbol and period. Its prices fit the visible bars while auto-scaling.
    /// </summary>
    public sealed class MainPanelViewModel : PanelViewModelBase, IMainPanelViewModel, IDisposable
    {
        private readonly ChartContext _chartContext;
        private readonly ChartContextViewModel _chartContextViewModel;
        private readonly CrosshairToolPanelViewModel _crosshairToolPanelViewModel;
        private readonly MainPanelStateViewModel _state;
        private readonly PanelTitleViewModel _title;
        private readonly IChartIndicatorsService _indicators;
        private readonly ChartPriceScrollablesViewModel _chartPriceScrollables;
        /// <summary>
        /// Starts false; OnOptionsChanged sets it from the PeriodSeparators flag, and the
        /// constructor runs that once.
        /// </summary>
        private readonly ChartValueViewModel<bool> _isPeriodSeparatorsVisible = new ChartValueViewModel<bool>(false);
        /// <summary>
        /// Must hold only MovingAverageLineViewModel items, because RecalculateIndicatorLines and
        /// ClearIndicatorLines cast every item to that type.
        /// </summary>
        private readonly IndicatorLineCollectionViewModel _indicatorLines = new IndicatorLineCollectionViewModel();
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// The last Trading Central target and pip size passed in, kept so an options change can
        /// rebuild the shown view model.
        /// </summary>
        private ITradingCentralTarget _target;
        private double _targetPipSize;
        /// <summary>
        /// Null while no Trading Central target is shown.
        /// </summary>
        private TradingCentralTargetViewModel _tradingCentralTarget;
        /// <summary>
        /// One settings object, shared by every BBSP view model built here, so it survives each
        /// rebuild.
        /// </summary>
        private readonly BbspTargetSettingsViewModel _bbspSettings = new BbspTargetSettingsViewModel();
        /// <summary>
        /// The last BBSP target and digits passed in, kept so an options change can rebuild the
        /// shown view model.
        /// </summary>
        private BbspTarget _bbsp;
        private DigitsInfo _bbspDigits;
        /// <summary>
        /// Null while hidden; disposed before each replacement and in Dispose.
        /// </summary>
        private BbspTargetViewModel _bbspTarget;

        public MainPanelViewModel(ChartContext chartContext, PanelContext panelContext, ChartContextViewModel chartContextViewModel,
                                  IChartOptionsViewModel chartOptionsViewModel, IChartColorsViewModel colorsViewModel, IChartIndicatorsService indicators,
                                  ICIdPriceAlertsRepository priceAlerts, ITradingService tradingService, ISymbolQuoteSource quoteSource,
                                  IUIThreadDispatcher uiThreadDispatcher)
            : base(chartContext, panelContext)
        {
            _indicators = indicators;
            _uiThreadDispatcher = uiThreadDispatcher;
            _chartPriceScrollables = new ChartPriceScrollablesViewModel(priceAlerts, chartOptionsViewModel, panelContext, tradingService, quoteSource, colorsViewModel, uiThreadDispatcher);
            _chartContext = chartContext;
            _chartContextViewModel = chartContextViewModel;
            ChartOptionsViewModel = chartOptionsViewModel;
            ColorsViewModel = colorsViewModel;
            // Both wrappers are PriceLineViewModel instances, which SetQuotes relies on when it
            // casts them back to set their prices.
            AskLineViewModelWrapper = new PriceLineViewModel(panelContext, colorsViewModel);
            BidLineViewModelWrapper = new PriceLineViewModel(panelContext, colorsViewModel);
            _crosshairToolPanelViewModel = new CrosshairToolPanelViewModel(panelContext, colorsViewModel);
            // The state object gets ScrollToTheEnd as a delegate.
            _state = new MainPanelStateViewModel(ScrollToTheEnd);
            // The first title; it is recomputed when a chart context property changes and when
            // loading ends.
            _title = new PanelTitleViewModel(GetTitle(), colorsViewModel);
            TitleCollectionViewModel = new PanelTitleCollectionViewModel(_title);
            _chartContextViewModel.PropertyChanged += OnChartContextViewModelPropertyChanged;
            // Later indicator changes rebuild the lines through this same handler, while the first
            // build is handed to the dispatcher below.
            _indicators.Changed += OnIndicatorsChanged;
            // The indicator lines are the chart's views' collection, changed on the UI thread (an indicator is added there by a tap).
            uiThreadDispatcher.ExecuteAsync(OnIndicatorsChanged, DispatcherPriority.Auto);
            ChartOptionsViewModel.PropertyChanged += OnOptionsChanged;
            // The handler ignores its arguments, so nulls are fine; this applies the current
            // options at once, and both targets are still null here, so none are shown yet.
            OnOptionsChanged(null, null);
        }

        /// <summary>Raised when the Trading Central target's level is tapped.</summary>
        public event Action<ITradingCentralTarget> TradingCentralTargetSelected;

        /// <summary>Raised when a level of the BBSP target is tapped.</summary>
        public event Action<BbspTargetViewModel> BbspTargetSelected;

        public override IChartContextViewModel ChartContextViewModel => _chartContextViewModel;

        public override IChartOptionsViewModel ChartOptionsViewModel { get; }

        public override IChartColorsViewModel ColorsViewModel { get; }

        public override IValueViewModel<bool> IsPeriodSeparatorsVisibleViewModel => _isPeriodSeparatorsVisible;

        public override IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel => _indicatorLines;

        public override ICrosshairToolPanelViewModel CrosshairToolPanelViewModel => _crosshairToolPanelViewModel;

        public IPriceLineViewModelWrapper AskLineViewModelWrapper { get; }

        public IPriceLineViewModelWrapper BidLineViewModelWrapper { get; }

        public ILoadingStatusViewModel LoadingStatusViewModel => _state;

        public IPlotTypeViewModel PlotTypeViewModel => _state;

        /// <summary>
        /// Read live from the options, so OnOptionsChanged raises its change notification by hand.
        /// </summary>
        public bool ShowTickVolume => ChartOptionsViewModel.Options.HasFlag(ChartOption.TickVolume);

        public IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel => _state;

        public IChartPriceScrollablesViewModel ChartPriceScrollables => _chartPriceScrollables;

        public ITradingCentralTargetViewModel TradingCentralTarget => _tradingCentralTarget;

        public IBbspTargetViewModel BbspTarget => _bbspTarget;

        public IChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel => _state;

        public IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }

        public ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel { get; } = new CloudsOfIchimokusViewModel();

        /// <summary>Shows whether bars are being loaded; once loaded, the panel shows the latest bars.</summary>
        public void SetLoading(bool isLoading)
        {
            _state.IsLoading = isLoading;
            if (!isLoading)
            {
                _title.Title = GetTitle();
                RecalculateIndicatorLines();
                ScrollToTheEnd();
            }
        }

        /// <summary>
        /// The bars changed: the indicator lines follow them and the view moves by <paramref name="barCount"/> bars to the right.
        /// </summary>
        public void UpdateBars(int barCount)
        {
            // Lines are recomputed, then the index moves by barCount and the offset is kept: index
            // 100, offset 0.3 and 5 bars give index 105, offset 0.3, coerced into range by
            // StayInMinMax.
            RecalculateIndicatorLines();
            ChartXCoordinate position = ChartContext.ViewPort.XCoordinate;
            ChangePosition(new ChartXCoordinate(position.Index + barCount, position.Offset), CoercionMode.StayInMinMax);
        }

        /// <summary>The symbol's Trading Central target (null when it has none); pips are counted in the symbol's pip size.</summary>
        public void SetTradingCentralTarget(ITradingCentralTarget target, double pipSize)
        {
            // Stored first so a later options change can rebuild from these values; a null target
            // hides it.
            _target = target;
            _targetPipSize = pipSize;
            UpdateTradingCentralTarget();
        }

        /// <summary>The symbol's BBSP target (null when it has none), its prices in the symbol's digits.</summary>
        public void SetBbspTarget(BbspTarget target, DigitsInfo digits)
        {
            // Stored first so a later options change can rebuild from these values; a null target
            // hides it.
            _bbsp = target;
            _bbspDigits = digits;
            UpdateBbspTarget();
        }

        /// <summary>
        /// Either price may be null; the casts hold because the constructor put PriceLineViewModel
        /// instances in both wrappers.
        /// </summary>
        public void SetQuotes(double? bid, double? ask)
        {
            ((PriceLineViewModel)BidLineViewModelWrapper).Price = bid;
            ((PriceLineViewModel)AskLineViewModelWrapper).Price = ask;
        }

        public void Dispose()
        {
            // Handlers are removed first, so option, indicator and context changes no longer reach
            // this panel while its children are disposed.
            _chartContextViewModel.PropertyChanged -= OnChartContextViewModelPropertyChanged;
            _indicators.Changed -= OnIndicatorsChanged;
            ChartOptionsViewModel.PropertyChanged -= OnOptionsChanged;
            _chartPriceScrollables.Dispose();
            // Clearing runs through the UI thread dispatcher like the first build; each line's
            // Dispose unhooks it from its indicator.
            _uiThreadDispatcher.ExecuteAsync(ClearIndicatorLines, DispatcherPriority.Auto);
            _crosshairToolPanelViewModel.Dispose();
            // Null when no BBSP target is shown.
            _bbspTarget?.Dispose();
        }

        /// <summary>
        /// Folds the low and high of each bar from first to last into MinMax through Add; the loop
        /// also stops at RecordCount, so indices past the data are skipped, and a first index past
        /// the end leaves MinMax.Empty.
        /// </summary>
        protected override MinMax GetVisibleMinMax(int first, int last)
        {
            var data = ChartContext.UIThreadDataManager;
            var minMax = MinMax.Empty;
            for (int i = first; i <= last && i < data.RecordCount; i++)
            {
                minMax = minMax.Add(data.Low[i]).Add(data.High[i]);
            }

            return minMax;
        }

        /// <summary>Moving averages are drawn over the bars; other indicators need panels of their own.</summary>
        private void OnIndicatorsChanged()
        {
            // Every change rebuilds all lines from scratch: old lines are disposed and removed,
            // then each indicator that has a MovingAverage gets a new line; other indicators get
            // none here.
            ClearIndicatorLines();
            foreach (var indicator in _indicators.Items)
            {
                if (indicator.MovingAverage != null)
                {
                    _indicatorLines.IndicatorLines.Add(new MovingAverageLineViewModel(indicator, PanelContext));
                }
            }

            // Asks the view to repaint, since the set of lines has changed.
            RaiseRedrawRequired();
        }

        private void RecalculateIndicatorLines()
        {
            // Each line rereads the current bars and replaces its values.
            foreach (MovingAverageLineViewModel line in _indicatorLines.IndicatorLines)
            {
                line.Recalculate();
            }
        }

        private void ClearIndicatorLines()
        {
            // Lines are disposed before removal so each stops listening to its indicator.
            foreach (MovingAverageLineViewModel line in _indicatorLines.IndicatorLines)
            {
                line.Dispose();
            }

            _indicatorLines.IndicatorLines.Clear();
        }

        /// <summary>
        /// Runs on any options property change and also once from the constructor with null
        /// arguments.
        /// </summary>
        private void OnOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _isPeriodSeparatorsVisible.Value = ChartOptionsViewModel.Options.HasFlag(ChartOption.PeriodSeparators);
            // ShowTickVolume has no backing field, so its change is announced on every options
            // change.
            RaisePropertyChanged(nameof(ShowTickVolume));
            // Both targets are rebuilt, because the Targets flag decides whether they are shown.
            UpdateTradingCentralTarget();
            UpdateBbspTarget();
        }

        private void UpdateBbspTarget()
        {
            // The old BBSP view model is disposed before a new one is built, even when the same
            // target is shown again.
            _bbspTarget?.Dispose();
            // Built only when a target was set and Targets is on; taps go through
            // BbspTargetSelected, read at tap time, so handlers added later still receive them.
            BbspTargetViewModel shown = _bbsp != null && ChartOptionsViewModel.Options.HasFlag(ChartOption.Targets)
                ? new BbspTargetViewModel(_bbsp, _bbspDigits, PanelContext, ColorsViewModel, _bbspSettings, target => BbspTargetSelected?.Invoke(target))
                : null;
            SetProperty(ref _bbspTarget, shown, nameof(BbspTarget));
        }

        private void UpdateTradingCentralTarget()
        {
            // Built only when a target was set and Targets is on; taps go through
            // TradingCentralTargetSelected, read at tap time.
            TradingCentralTargetViewModel shown = _target != null && ChartOptionsViewModel.Options.HasFlag(ChartOption.Targets)
                ? new TradingCentralTargetViewModel(_target, _targetPipSize, PanelContext, ColorsViewModel, target => TradingCentralTargetSelected?.Invoke(target))
                : null;
            SetProperty(ref _tradingCentralTarget, shown, nameof(TradingCentralTarget));
        }

        private string GetTitle()
        {
            string period = ChartFramePeriodToStringConverter.Instance.Convert(_chartContextViewModel.ChartFramePeriod);
            // Without a symbol name the title is only the period; with EURUSD and a converter
            // result of "H1" it is "EURUSD, H1".
            return string.IsNullOrEmpty(_chartContext.SymbolName) ? period : _chartContext.SymbolName + ", " + period;
        }

        private void OnChartContextViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any chart context property change refreshes the title, whichever property it was.
            _title.Title = GetTitle();
        }
    }
}
