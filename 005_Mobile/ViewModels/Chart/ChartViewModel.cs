/*
 * Builds the chart's context, colours and main panel in the constructor, then keeps bars, targets
 * and prices current. Bars arrive through one chart-source token at a time. Load releases the
 * previous token and opens one for the symbol and period. Every token event funnels into ShowData,
 * which on the UI thread fills the shared data manager through the command; the context, the time
 * calculator and the panel all read that data manager. Each load has its own private cancellation
 * token that stops target work for a replaced period, and a token check in ShowData drops data
 * queued by a replaced source. Dispose unhooks every event that the constructor and Load hooked
 * up.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Drawings;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// A chart of a symbol: its context (zoom, position, bars, drawings, crosshair), colours for the app's theme, and
    /// its main panel. The bars of the period picked for charts come from the chart source (anew when another period is
    /// picked): the last bar follows the symbol's bid, older bars load when the first bar comes into view, and the symbol's
    /// targets (BBSP ones in a build that offers them) load with them; the ask and bid lines follow the symbol's prices.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IChartViewModel))]
    public sealed class ChartViewModel : ViewModelBase, IChartViewModel, IDisposable
    {
        /// <summary>
        /// The id given to the main panel's PanelContext, the only panel this class creates.
        /// </summary>
        private const int MainPanelId = 0;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChartViewModel));

        private readonly IChartFramePeriodSelectionService _periodSelection;
        private readonly IChartSourceRepository _chartSourceRepository;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ITradingCentralTargetSource _targetSource;
        private readonly IBbspTargetSource _bbspTargetSource;
        private readonly bool _isBbspEnabled;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// The single store of the bars shown, read by the time calculator, the chart context and
        /// the panel. In this class it is filled only through the command that ShowData hands to
        /// the token.
        /// </summary>
        private readonly UIThreadDataManager _dataManager = new UIThreadDataManager();
        private readonly ChartContextViewModel _chartContextViewModel;
        private readonly MainPanelViewModel _mainPanelViewModel;
        private readonly ChartContext _chartContext;
        private readonly string _symbolName;
        /// <summary>
        /// Replaced by each Load and cancelled by the next Load or by Dispose, so target requests
        /// for an old period stop.
        /// </summary>
        private PrivateCancellationToken _loading;
        /// <summary>
        /// Replaced together with _command by Load. It is null before the first load, for a chart
        /// without a symbol, and after Dispose.
        /// </summary>
        private IChartSourceToken _token;
        private ChartSourceDataCommand _command;

        public ChartViewModel(IChartFramePeriodSelectionService periodSelection, IChartOptionsViewModel chartOptionsViewModel,
                              IColorConfigurationProvider colorConfigurationProvider, IApplicationThemeForUIThreadProvider themeProvider,
                              IMainThreadDrawingRepository drawingRepository, IChartSourceRepository chartSourceRepository, ISymbolQuoteSource quoteSource,
                              IUIThreadDispatcher uiThreadDispatcher, IChartIndicatorsService indicators, ICIdPriceAlertsRepository priceAlerts,
                              ITradingService tradingService, ITradingCentralTargetSource targetSource, IBbspTargetSource bbspTargetSource,
                              IBuildConfiguration buildConfiguration, string symbolName = null)
        {
            _periodSelection = periodSelection;
            _chartSourceRepository = chartSourceRepository;
            _quoteSource = quoteSource;
            _targetSource = targetSource;
            _bbspTargetSource = bbspTargetSource;
            _isBbspEnabled = buildConfiguration.IsBbspEnabled;
            _uiThreadDispatcher = uiThreadDispatcher;
            _symbolName = symbolName;
            // Bar open times are read from the data manager as UTC on each call. The user's offset
            // is taken as now.ToUserTime() minus now, so for example a user two hours ahead of UTC
            // gets +2:00.
            var calculator = new DateTimeTransformationCalculator(() => _dataManager.OpenTime.Select(time => time.UtcDateTime).ToArray(), () =>
            {
                DateTime now = DateTime.UtcNow;
                return now.ToUserTime() - now;
            });
            var chartContext = _chartContext = new ChartContext(new ZoomParameters(10, 7, 1), _dataManager, calculator)
            {
                UIThreadDrawingRepository = drawingRepository,
                SymbolName = symbolName
            };
            ColorsViewModel = new ChartColorsViewModel(colorConfigurationProvider, themeProvider.Theme);
            _chartContextViewModel = new ChartContextViewModel(chartContext, periodSelection);
            _mainPanelViewModel = new MainPanelViewModel(chartContext, new PanelContext(MainPanelId, chartContext, new ScalePrecisionValueSource(quoteSource, symbolName)), _chartContextViewModel,
                                                         chartOptionsViewModel, ColorsViewModel, indicators, priceAlerts,
                                                         tradingService, quoteSource, uiThreadDispatcher);
            PanelsCollectionViewModel = new ChartPanelsCollectionViewModel(_mainPanelViewModel);
            // The events report only later changes, so the current quotes and the current period
            // are applied straight after hooking them.
            _periodSelection.Selected += OnPeriodSelected;
            _quoteSource.QuotesChanged += OnQuotesChanged;
            chartContext.ViewPort.Changed += OnViewPortChanged;
            OnQuotesChanged(symbolName);
            Load(periodSelection.Current);
        }

        public bool Initialized => true;

        public bool HasInvalidDataError => false;

        public IChartColorsViewModel ColorsViewModel { get; }

        public IChartPanelsCollectionViewModel PanelsCollectionViewModel { get; }

        public ISizeProvider SizeProvider => _mainPanelViewModel.SizeProvider;

        public void Dispose()
        {
            // Cancelling first stops queued target work. With _token null afterwards, any ShowData
            // still waiting on the UI thread finds a different token and does nothing.
            _loading?.Cancel();
            ReleaseToken();
            _periodSelection.Selected -= OnPeriodSelected;
            _quoteSource.QuotesChanged -= OnQuotesChanged;
            _chartContext.ViewPort.Changed -= OnViewPortChanged;
            _mainPanelViewModel.Dispose();
            _chartContextViewModel.Dispose();
        }

        private void OnPeriodSelected(ChartFramePeriod period)
        {
            Load(period);
        }

        private void Load(ChartFramePeriod period)
        {
            // A chart without a symbol never loads bars or targets and keeps an empty data
            // manager.
            if (_symbolName == null)
            {
                return;
            }

            // The previous load is cancelled so its targets are not set for the old period. Its
            // token is released before the new one is made, so its events no longer reach this
            // chart.
            _loading?.Cancel();
            var loading = _loading = new PrivateCancellationToken();
            ReleaseToken();
            // The panel shows loading until OnInitialLoaded runs for the new token.
            _mainPanelViewModel.SetLoading(true);
            // The command writes this period's bars into the shared data manager. Its pip size
            // comes from the current bid quote when one is known and is null otherwise, and it is
            // read each time the command asks.
            _command = new ChartSourceDataCommand(_dataManager, period,
                () => _quoteSource.TryGetQuotes(_symbolName, out Quote bid, out _) ? (double)bid.DigitsInfo.PipSize : (double?)null);
            IChartSourceToken token = _token = _chartSourceRepository.CreateToken(_symbolName, period);
            token.InitialLoaded += OnInitialLoaded;
            token.HistoryLoaded += OnHistoryLoaded;
            token.LiveDataUpdated += OnLiveDataUpdated;
            // A token whose initial data is already there is shown at once instead of waiting for
            // the event.
            if (token.IsInitialLoaded)
            {
                OnInitialLoaded();
            }

            // Targets load alongside the bars and use this load's cancellation token.
            _ = LoadTargetsAsync(loading);
        }

        private void ReleaseToken()
        {
            if (_token == null)
            {
                return;
            }

            _token.InitialLoaded -= OnInitialLoaded;
            _token.HistoryLoaded -= OnHistoryLoaded;
            _token.LiveDataUpdated -= OnLiveDataUpdated;
            _token.Dispose();
            _token = null;
        }

        private void OnInitialLoaded()
        {
            // Fills the bars from the first one and only then clears the loading state.
            ShowData(true, "loaded", shownBefore => _mainPanelViewModel.SetLoading(false));
        }

        /// <summary>
        /// The bars shown keep their place on the screen as older ones are put before them.
        /// </summary>
        private void OnHistoryLoaded(int count)
        {
            // The count from the event is not used. The number of bars put before is measured
            // instead: 200 bars shown before and 300 after moves the view by 100.
            ShowData(true, "older bars loaded", shownBefore => _mainPanelViewModel.UpdateBars(_dataManager.RecordCount - shownBefore));
        }

        /// <summary>
        /// While the last bar is in view, the view moves along with a new bar.
        /// </summary>
        private void OnLiveDataUpdated(int index, bool isNew)
        {
            // MaxVisibleIndex >= shownBefore - 1 means the last bar before this update is in view.
            // With 100 bars, index 99 in view and one new bar, the view shifts by 1; when the user
            // has scrolled back, it shifts by 0. An update to the last bar with no new bar gives 0
            // either way.
            ShowData(false, "live", shownBefore => _mainPanelViewModel.UpdateBars(
                _chartContext.ViewPort.MaxVisibleIndex >= shownBefore - 1 ? _dataManager.RecordCount - shownBefore : 0));
        }

        /// <summary>
        /// On the UI thread, while the token is still the chart's: puts its data into the bars shown (all anew, or from where the
        /// last change left off), logs the bars shown and the last one, then runs <paramref name="shown"/> with the number of bars
        /// shown before.
        /// </summary>
        private void ShowData(bool anew, string change, Action<int> shown)
        {
            // Token and command are captured on the calling thread. The check on the UI thread
            // drops this work if Load or Dispose has replaced the token in the meantime.
            IChartSourceToken token = _token;
            ChartSourceDataCommand command = _command;
            _ = _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (token != _token)
                {
                    return;
                }

                int shownBefore = _dataManager.RecordCount;
                // Initial and history loads restart the command at offset 0 because older bars go
                // in at the start. Live updates keep the offset.
                if (anew)
                {
                    command.Offset = 0;
                }

                token.InvokeCommand(command);
                int last = _dataManager.RecordCount - 1;
                // With no bars the log says so instead of indexing OpenTime[0]. Times are written
                // in the universal sortable format and numbers in the invariant culture.
                string bars = last < 0 ? "no bars" : FormattableString.Invariant(
                    $"{last + 1} bars from {_dataManager.OpenTime[0]:u}, last {_dataManager.OpenTime[last]:u} O {_dataManager.Open[last]} H {_dataManager.High[last]} L {_dataManager.Low[last]} C {_dataManager.Close[last]}");
                _logger.Info($"{_symbolName} {ChartFramePeriodToStringConverter.Instance.Convert(token.FramePeriod)} {change}: {bars}");
                shown(shownBefore);
            });
        }

        /// <summary>
        /// Older bars load once the first bar is in view.
        /// </summary>
        private void OnViewPortChanged(ViewPortFields fields)
        {
            IChartSourceToken token = _token;
            // History is requested only after the first data, only while more exists, only when no
            // request is running, and only when the left edge is at or before the first bar (index
            // 0 or less).
            if (token != null && token.IsInitialLoaded && token.HasMoreHistory && !token.IsLoading && _chartContext.ViewPort.XCoordinate.Index <= 0)
            {
                // The older bars arrive through HistoryLoaded, which shows them through
                // OnHistoryLoaded.
                token.LoadHistoryAsync();
            }
        }

        private async Task LoadTargetsAsync(PrivateCancellationToken loading)
        {
            // Both target requests use this load's token, so a later Load or Dispose cancels them.
            ITradingCentralTarget target = await _targetSource.GetTargetAsync(_symbolName, loading.PublicToken);
            // Without quotes a fixed default DigitsInfo is used, so the targets are still set.
            DigitsInfo digits = _quoteSource.TryGetQuotes(_symbolName, out Quote bid, out _) ? bid.DigitsInfo : new DigitsInfo(-1, 0);
            await _uiThreadDispatcher.ExecuteAsync(() => _mainPanelViewModel.SetTradingCentralTarget(target, (double)digits.PipSize), DispatcherPriority.Normal,
                                                   loading.PublicToken);
            // BBSP targets are requested only when the build configuration enabled them at
            // construction. They reuse the digits taken for the first target.
            if (_isBbspEnabled)
            {
                BbspTarget bbspTarget = await _bbspTargetSource.GetTargetAsync(_symbolName, loading.PublicToken);
                await _uiThreadDispatcher.ExecuteAsync(() => _mainPanelViewModel.SetBbspTarget(bbspTarget, digits), DispatcherPriority.Normal,
                                                       loading.PublicToken);
            }
        }

        private void OnQuotesChanged(string symbolName)
        {
            // Events for other symbols, and updates where the quotes cannot yet be read, are
            // ignored.
            if (symbolName == null || symbolName != _symbolName || !_quoteSource.TryGetQuotes(symbolName, out Quote bid, out Quote ask))
            {
                return;
            }

            // Bid and ask are read on the event's thread and applied to the panel on the UI
            // thread.
            _ = _uiThreadDispatcher.ExecuteAsync(() => _mainPanelViewModel.SetQuotes((double)bid.Price, (double)ask.Price));
        }

        /// <summary>
        /// The digits of the symbol's prices, which the chart's prices show (2, as the panel takes, until its quotes arrive).
        /// </summary>
        private sealed class ScalePrecisionValueSource : AbstractValueSource<int>, IValueSource<int>
        {
            private readonly ISymbolQuoteSource _quoteSource;
            private readonly string _symbolName;

            public ScalePrecisionValueSource(ISymbolQuoteSource quoteSource, string symbolName)
            {
                _quoteSource = quoteSource;
                _symbolName = symbolName;
            }

            /// <summary>
            /// Read afresh on every get, so it follows the bid quote's digits once they exist.
            /// </summary>
            public override int Value => _symbolName != null && _quoteSource.TryGetQuotes(_symbolName, out Quote bid, out _) ? bid.DigitsInfo.Digits : 2;

            public void Dispose()
            {
            }
        }
    }
}
