/*
 * Price follows the worked-on horizontal line, rounded to the symbol's bid digits, and is null
 * while there is no line or no quotes. Setting Drawing, or a quote change for this symbol,
 * re-raises every quote-dependent property. This keeps the titles showing the condition the alert
 * would get and the details showing the current prices. Each command starts CreateAsync for its
 * quote type, which asks the price alert service for the alert. When an id comes back it tracks an
 * analytics event and removes the line on the main thread, then it calls the created callback.
 * Dispose detaches the sheet from the quote source.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// The sheet that turns the horizontal line worked on into a price alert at its price, on the bid or the ask: the alert
    /// waits for the quote to rise to a price above it and to fall to one below it. Unless the line is to be left, it is
    /// removed once the alert is made.
    /// </summary>
    public sealed class ChartCreatePriceAlertSheetViewModel : ViewModelBase, IChartCreatePriceAlertSheetViewModel, IDisposable
    {
        private readonly IPriceAlertService _priceAlertService;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly IMainThreadDrawingRepository _drawings;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly string _symbolName;
        /// <summary>
        /// Called when a create attempt ends, whether or not the service returned an id.
        /// </summary>
        private readonly Action _created;
        private readonly IAnalyticService _analyticService;
        private IHorizontalLine _line;
        private bool _leaveHorizontalLine;

        public ChartCreatePriceAlertSheetViewModel(IChartColorsViewModel colorsViewModel, IPriceAlertService priceAlertService, ISymbolQuoteSource quoteSource,
                                                   IMainThreadDrawingRepository drawings, IMainThreadDispatcher mainThreadDispatcher, string symbolName,
                                                   Action created, IAnalyticService analyticService)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _priceAlertService = priceAlertService;
            _quoteSource = quoteSource;
            _drawings = drawings;
            _mainThreadDispatcher = mainThreadDispatcher;
            _symbolName = symbolName;
            _created = created;
            _analyticService = analyticService;
            // The task is discarded, so the command returns at once; both commands can run only
            // while Price has a value.
            CreateAskPriceAlertCommand = new MobileCommand(() => _ = CreateAsync(QuoteType.Ask), () => Price.HasValue);
            CreateBidPriceAlertCommand = new MobileCommand(() => _ = CreateAsync(QuoteType.Bid), () => Price.HasValue);
            // Detached again in Dispose.
            _quoteSource.QuotesChanged += OnQuotesChanged;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>The drawing worked on; only a horizontal line gives a price.</summary>
        public IMainThreadDrawing Drawing
        {
            set
            {
                // Any other kind of drawing, or null, clears the line and with it the price.
                _line = value as IHorizontalLine;
                RaisePropertyChanged(nameof(Price));
                // Passing this sheet's own symbol makes the handler re-raise all quote-dependent
                // properties.
                OnQuotesChanged(_symbolName);
            }
        }

        /// <summary>
        /// Rounded to the bid's digit count, with midpoints rounded away from zero: a line at
        /// 1.234565 with 5 digits gives 1.23457. Negative digit counts are raised to 0 because
        /// Math.Round rejects them.
        /// </summary>
        public decimal? Price => _line?.Price is double price && TryGetQuotes(out Quote bid, out _)
            ? Math.Round((decimal)price, Math.Max(bid.DigitsInfo.Digits, 0), MidpointRounding.AwayFromZero)
            : (decimal?)null;

        public string AskPriceAlertTitle => Title(MobileStrings.Ask, QuoteType.Ask);

        public string BidPriceAlertTitle => Title(MobileStrings.Bid, QuoteType.Bid);

        public string AskPriceAlertDetails => TryGetQuotes(out _, out Quote ask) ? string.Format(MobileStrings.Ask_0, ask.GetFormattedPrice()) : string.Empty;

        public string BidPriceAlertDetails => TryGetQuotes(out Quote bid, out _) ? string.Format(MobileStrings.Bid_0, bid.GetFormattedPrice()) : string.Empty;

        public bool LeaveHorizontalLine
        {
            get => _leaveHorizontalLine;
            set => SetProperty(ref _leaveHorizontalLine, value);
        }

        public IMobileCommand CreateAskPriceAlertCommand { get; }

        public IMobileCommand CreateBidPriceAlertCommand { get; }

        public void Dispose()
        {
            _quoteSource.QuotesChanged -= OnQuotesChanged;
        }

        private bool TryGetQuotes(out Quote bid, out Quote ask)
        {
            bid = default;
            ask = default;
            return _symbolName != null && _quoteSource.TryGetQuotes(_symbolName, out bid, out ask);
        }

        /// <summary>The quote and the way it has to go to reach the price: ≥ while it is below, ≤ while above.</summary>
        private ConditionType? GetCondition(QuoteType quoteType)
        {
            // Null without a price or without quotes, which keeps the title plain and stops
            // CreateAsync.
            if (Price is not decimal price || !TryGetQuotes(out Quote bid, out Quote ask))
            {
                return null;
            }

            decimal quote = quoteType == QuoteType.Ask ? ask.Price : bid.Price;
            // A price at or above the chosen quote waits for a rise. With ask 1.1000, a price of
            // 1.1050 gives GreaterOrEqual and 1.0950 gives LessOrEqual. A price equal to the quote
            // counts as GreaterOrEqual.
            return price >= quote ? ConditionType.GreaterOrEqual : ConditionType.LessOrEqual;
        }

        private string Title(string quoteName, QuoteType quoteType)
        {
            // Without a condition the title is the quote name alone.
            return GetCondition(quoteType) is ConditionType condition ? quoteName + " " + condition.ToChar() : quoteName;
        }

        private async Task CreateAsync(QuoteType quoteType)
        {
            // The line is captured before the await, so setting Drawing while the service call
            // runs does not change which line is removed.
            IHorizontalLine line = _line;
            // Without a price or a condition nothing is sent and the created callback is not
            // called.
            if (Price is not decimal price || GetCondition(quoteType) is not ConditionType condition)
            {
                return;
            }

            long? id = await _priceAlertService.AddPriceAlertAsync(_symbolName, quoteType, condition, price, string.Empty, true, PublicCancellationToken.None);
            // A null id is taken as no alert: nothing is tracked and the line stays.
            if (id.HasValue)
            {
                _analyticService.Track(new PriceAlertCreatedAnalyticEvent("Chart", _symbolName));
            }

            if (id.HasValue && !LeaveHorizontalLine && line != null)
            {
                // The removal is queued on the main thread and not awaited.
                _ = _mainThreadDispatcher.ExecuteAsync(() => _drawings.Remove(line));
            }

            _created();
        }

        private void OnQuotesChanged(string symbolName)
        {
            // Quote changes of other symbols are ignored.
            if (symbolName != _symbolName)
            {
                return;
            }

            RaisePropertyChanged(nameof(Price));
            RaisePropertyChanged(nameof(AskPriceAlertTitle));
            RaisePropertyChanged(nameof(BidPriceAlertTitle));
            RaisePropertyChanged(nameof(AskPriceAlertDetails));
            RaisePropertyChanged(nameof(BidPriceAlertDetails));
        }
    }
}
