using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.ChartFrames;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Drawings;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.TrendBars;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// A chart of a symbol: its context (zoom, position, bars, drawings, crosshair), colours for the app's theme, and
    /// its main panel. The bars of the period picked for charts are loaded from the server (again when another
    /// period is picked) with the symbol's targets (BBSP ones in a build that offers them), and the ask and bid lines follow
    /// the symbol's prices.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IChartViewModel))]
    public sealed class ChartViewModel : ViewModelBase, IChartViewModel, IDisposable
    {
        private const int MainPanelId = 0;
        private const int BarCount = 300;

        private readonly IChartFramePeriodSelectionService _periodSelection;
        private readonly ITrendBarSource _trendBarSource;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ITradingCentralTargetSource _targetSource;
        private readonly IBbspTargetSource _bbspTargetSource;
        private readonly bool _isBbspEnabled;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly UIThreadDataManager _dataManager = new UIThreadDataManager();
        private readonly ChartContextViewModel _chartContextViewModel;
        private readonly MainPanelViewModel _mainPanelViewModel;
        private readonly string _symbolName;
        private PrivateCancellationToken _loading;

        public ChartViewModel(IChartFramePeriodSelectionService periodSelection, IChartOptionsViewModel chartOptionsViewModel,
                              IColorConfigurationProvider colorConfigurationProvider, IApplicationThemeForUIThreadProvider themeProvider,
                              IMainThreadDrawingRepository drawingRepository, ITrendBarSource trendBarSource, ISymbolQuoteSource quoteSource,
                              IUIThreadDispatcher uiThreadDispatcher, IChartIndicatorsService indicators, ICIdPriceAlertsRepository priceAlerts,
                              ITradingService tradingService, ITradingCentralTargetSource targetSource, IBbspTargetSource bbspTargetSource,
                              IBuildConfiguration buildConfiguration, string symbolName = null)
        {
            _periodSelection = periodSelection;
            _trendBarSource = trendBarSource;
            _quoteSource = quoteSource;
            _targetSource = targetSource;
            _bbspTargetSource = bbspTargetSource;
            _isBbspEnabled = buildConfiguration.IsBbspEnabled;
            _uiThreadDispatcher = uiThreadDispatcher;
            _symbolName = symbolName;
            var calculator = new DateTimeTransformationCalculator(() => _dataManager.OpenTime.Select(time => time.UtcDateTime).ToArray(), () =>
            {
                DateTime now = DateTime.UtcNow;
                return now.ToUserTime() - now;
            });
            var chartContext = new ChartContext(new ZoomParameters(10, 7, 1), _dataManager, calculator)
            {
                UIThreadDrawingRepository = drawingRepository,
                SymbolName = symbolName
            };
            ColorsViewModel = new ChartColorsViewModel(colorConfigurationProvider, themeProvider.Theme);
            _chartContextViewModel = new ChartContextViewModel(chartContext, periodSelection);
            _mainPanelViewModel = new MainPanelViewModel(chartContext, new PanelContext(MainPanelId, chartContext, new ScalePrecisionValueSource(quoteSource, symbolName)), _chartContextViewModel,
                                                         chartOptionsViewModel, ColorsViewModel, indicators, priceAlerts,
                                                         tradingService, quoteSource);
            PanelsCollectionViewModel = new ChartPanelsCollectionViewModel(_mainPanelViewModel);
            _periodSelection.Selected += OnPeriodSelected;
            _quoteSource.QuotesChanged += OnQuotesChanged;
            OnQuotesChanged(symbolName);
            _ = LoadAsync(periodSelection.Current);
        }

        public bool Initialized => true;

        public bool HasInvalidDataError => false;

        public IChartColorsViewModel ColorsViewModel { get; }

        public IChartPanelsCollectionViewModel PanelsCollectionViewModel { get; }

        public ISizeProvider SizeProvider => _mainPanelViewModel.SizeProvider;

        public void Dispose()
        {
            _loading?.Cancel();
            _periodSelection.Selected -= OnPeriodSelected;
            _quoteSource.QuotesChanged -= OnQuotesChanged;
            _mainPanelViewModel.Dispose();
            _chartContextViewModel.Dispose();
        }

        private void OnPeriodSelected(ChartFramePeriod period)
        {
            _ = LoadAsync(period);
        }

        private async Task LoadAsync(ChartFramePeriod period)
        {
            if (_symbolName == null)
            {
                return;
            }

            _loading?.Cancel();
            var loading = _loading = new PrivateCancellationToken();
            _mainPanelViewModel.SetLoading(true);
            bool isTimeFrame = period != null && (period.Type == ChartFramePeriodType.TimeFrame || period.Type == ChartFramePeriodType.HeikinAshiFrame);
            var bars = await _trendBarSource.GetTrendBarsAsync(_symbolName, isTimeFrame ? period.Value : 1, BarCount, loading.PublicToken);
            await _uiThreadDispatcher.ExecuteAsync(() =>
            {
                _dataManager.Load(bars);
                _mainPanelViewModel.SetLoading(false);
            }, DispatcherPriority.Normal, loading.PublicToken);
            ITradingCentralTarget target = await _targetSource.GetTargetAsync(_symbolName, loading.PublicToken);
            DigitsInfo digits = _quoteSource.TryGetQuotes(_symbolName, out Quote bid, out _) ? bid.DigitsInfo : new DigitsInfo(-1, 0);
            await _uiThreadDispatcher.ExecuteAsync(() => _mainPanelViewModel.SetTradingCentralTarget(target, (double)digits.PipSize), DispatcherPriority.Normal,
                                                   loading.PublicToken);
            if (_isBbspEnabled)
            {
                BbspTarget bbspTarget = await _bbspTargetSource.GetTargetAsync(_symbolName, loading.PublicToken);
                await _uiThreadDispatcher.ExecuteAsync(() => _mainPanelViewModel.SetBbspTarget(bbspTarget, digits), DispatcherPriority.Normal,
                                                       loading.PublicToken);
            }
        }

        private void OnQuotesChanged(string symbolName)
        {
            if (symbolName == null || symbolName != _symbolName || !_quoteSource.TryGetQuotes(symbolName, out Quote bid, out Quote ask))
            {
                return;
            }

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

            public override int Value => _symbolName != null && _quoteSource.TryGetQuotes(_symbolName, out Quote bid, out _) ? bid.DigitsInfo.Digits : 2;

            public void Dispose()
            {
            }
        }
    }
}
