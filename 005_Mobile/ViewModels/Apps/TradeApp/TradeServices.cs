using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Trading;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.Trading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Dialogs.PromptReview;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>
    /// What the positions, orders and history tabs and the order screens work through: the account's trading,
    /// the quotes, the dialogs and the navigation. The trading service gives the account's trading at once (what the server
    /// kept of it joins when loaded), so it never loads.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(TradeServices))]
    public sealed class TradeServices : ILoadingStatusProvider
    {
        private readonly IFactory<IFluidOnBoardingRibbonViewModel> _ribbonFactory;
        private readonly IFactory<string, IChartViewModel> _chartFactory;
        private readonly IFullScreenChartNavigator _fullScreenChartNavigator;
        private readonly IFactory<IFavoriteChartFramePeriodsViewModel> _favoritePeriodsFactory;
        private readonly NotificationPanelViewModel _notificationPanel;
        private readonly IPromptReviewService _promptReviewService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IFactory<TradeDeal, IDealDetailsClosingDealMapCardViewModel> _closingDealCardFactory;
        private readonly IAssetClassSettingsService _assetClassSettings;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly IAnalyticService _analyticService;

        public TradeServices(
            ITradingService trading,
            ISymbolQuoteSource quoteSource,
            IUserTimeService userTimeService,
            IDialogService dialogService,
            INavigationService navigationService,
            IFactory<IFluidOnBoardingRibbonViewModel> ribbonFactory,
            IFactory<string, IChartViewModel> chartFactory,
            IFullScreenChartNavigator fullScreenChartNavigator,
            IFactory<IFavoriteChartFramePeriodsViewModel> favoritePeriodsFactory,
            NotificationPanelViewModel notificationPanel,
            IPromptReviewService promptReviewService,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            IFactory<TradeDeal, IDealDetailsClosingDealMapCardViewModel> closingDealCardFactory,
            ICurrentLinkedAccountProvider accountProvider,
            IAssetClassSettingsService assetClassSettings,
            IAnalyticService analyticService,
            SymbolDailyStatisticsRepository dailyStatisticsRepository)
        {
            Trading = trading;
            QuoteSource = quoteSource;
            UserTimeService = userTimeService;
            DialogService = dialogService;
            NavigationService = navigationService;
            _ribbonFactory = ribbonFactory;
            _chartFactory = chartFactory;
            _fullScreenChartNavigator = fullScreenChartNavigator;
            _favoritePeriodsFactory = favoritePeriodsFactory;
            _notificationPanel = notificationPanel;
            _promptReviewService = promptReviewService;
            UIThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _closingDealCardFactory = closingDealCardFactory;
            _assetClassSettings = assetClassSettings;
            _accountProvider = accountProvider;
            _analyticService = analyticService;
            DailyStatisticsRepository = dailyStatisticsRepository;
            HistoryFilter = new HistoryFilterViewModel(() => ToUserTime(DateTime.UtcNow));
        }

        public event Action IsLoadingChanged
        {
            add { }
            remove { }
        }

        public bool IsLoading => false;

        /// <summary>Raised when the unit volumes show in (lots or units) changes; the lists show them again.</summary>
        public event Action VolumeUnitChanged
        {
            add => _assetClassSettings.TradingModeChanged += value;
            remove => _assetClassSettings.TradingModeChanged -= value;
        }

        public ITradingService Trading { get; }

        public ISymbolQuoteSource QuoteSource { get; }

        public IUserTimeService UserTimeService { get; }

        public IDialogService DialogService { get; }

        public INavigationService NavigationService { get; }

        /// <summary>
        /// The thread the lists' collections change on; the trading changes on the quotes' thread.
        /// </summary>
        public IUIThreadDispatcher UIThreadDispatcher { get; }

        /// <summary>
        /// The symbols' day's change, high and low, as the order screens show them.
        /// </summary>
        public SymbolDailyStatisticsRepository DailyStatisticsRepository { get; }

        /// <summary>The current account's balance; null without an account.</summary>
        public decimal? Balance => _accountProvider.CurrentLinkedAccount.Value?.Balance;

        /// <summary>
        /// The period and order the history tabs show; the history filter screen edits it.
        /// </summary>
        public HistoryFilterViewModel HistoryFilter { get; }

        public DateTime ToUserTime(DateTime utc)
        {
            return UserTimeService.UtcToUserTime(utc);
        }

        /// <summary>The volume as the user chose to see the symbol's asset class: in lots ("0.02 lots") or in units ("2,000").</summary>
        public string FormatVolume(ISymbol symbol, decimal volume)
        {
            string shown = _assetClassSettings.ToShownVolume(symbol, volume).ToString("#,0.##", CultureInfo.CurrentCulture);
            return _assetClassSettings.IsInLots(symbol) ? shown + " lots" : shown;
        }

        /// <summary>
        /// The margin a position of the volume at the price takes on the current account, as the balance line counts it: its
        /// value over the account's leverage, in the deposit currency; null without an account or a price that converts it.
        /// </summary>
        public decimal? Margin(ISymbol symbol, decimal volume, decimal price)
        {
            ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
            return account != null ? InDepositCurrency(symbol, volume * price / Math.Max(1m, account.Leverage), price) : null;
        }

        /// <summary>
        /// An amount in the symbol's quote currency in the current account's deposit currency, converted as the booked deals
        /// are, or, set by an entry at <paramref name="entryPrice"/>, at the entry's rate (so it stays put while quotes move);
        /// null without an account or a price that converts it.
        /// </summary>
        public decimal? InDepositCurrency(ISymbol symbol, decimal amount, decimal? entryPrice = null)
        {
            ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
            decimal rate = 1m;
            bool isConverted = account != null && (entryPrice.HasValue
                ? QuoteSource.TryGetEntryRate(symbol, entryPrice.Value, account.DepositCurrency, out rate)
                : QuoteSource.TryGetRate(symbol.QuoteAsset?.Name, account.DepositCurrency, out rate, symbol.BaseAsset?.Name));
            return isConverted ? Math.Round(amount * rate, 2) : (decimal?)null;
        }

        /// <summary>
        /// The size of an order or a position of the symbol, set to the volume: in lots (0.01 to 100, by 0.01) where the
        /// symbol's asset class is set to lots, else in units (1,000 to 10,000,000, by 1,000). Its value times
        /// <see cref="SizeUnit"/> is the volume to send.
        /// </summary>
        public SizeControlViewModel CreateSize(ISymbol symbol, decimal volume)
        {
            if (!_assetClassSettings.IsInLots(symbol))
            {
                return new SizeControlViewModel(
                    new SizeValuesViewModel(volume, 1000m, 10000000m, 1000m, "Units", new[] { 1000m, 10000m, 100000m, 1000000m }), "Quantity", "Units");
            }

            return new SizeControlViewModel(
                new SizeValuesViewModel(volume / symbol.LotSize, 0.01m, 100m, 0.01m, "Lots", new[] { 0.01m, 0.1m, 1m, 10m }), "Quantity", "Lots");
        }

        /// <summary>The units one of the symbol's sizes stands for: its lot size where sizes are in lots, else 1.</summary>
        public decimal SizeUnit(ISymbol symbol)
        {
            return _assetClassSettings.IsInLots(symbol) ? symbol.LotSize : 1m;
        }

        /// <summary>
        /// Sends the ticket's order (<paramref name="method"/> names where it was made); tells why when the account does not take
        /// it, and whether it filled or, pending, was placed.
        /// </summary>
        public bool Send(NewOrderRequest request, string method = "Create order")
        {
            DateTime? expiryUtc = request.Expiry.HasValue ? UserTimeService.UserTimeToUtc(request.Expiry.Value) : (DateTime?)null;
            var order = new TradeOrder(request.Symbol, request.OrderType, request.TradeSide, request.Volume, request.Price,
                request.TakeProfit, request.StopLoss, request.IsTrailingStopLoss, expiryUtc, request.Comment, request.LimitRange)
            {
                TakeProfitPips = request.TakeProfitPips,
                StopLossPips = request.StopLossPips
            };
            string error = Trading.Send(order);
            TrackOrder(order, method, false, error);
            string done = $"{request.TradeSide} {request.OrderType} order of {request.Volume:#,0.##}";
            if (error == null && Trading.Events.LastOrDefault(e => e.Order == order)?.Kind == TradeEventKind.PendingOrderPlaced)
            {
                _notificationPanel.ShowOrderPlaced(new NotificationViewModel(request.Symbol.Name, done + " placed"));
                return true;
            }

            return Report(request.Symbol.Name, error, done + " filled");
        }

        /// <summary>
        /// Closes the position, after the user agrees unless <paramref name="confirmed"/>; a profit may bring the review prompt.
        /// </summary>
        public async Task ClosePositionAsync(TradePosition position, bool confirmed)
        {
            if (!confirmed && !await ConfirmAsync(position.Symbol.Name, $"Close the {position.TradeSide} position of {position.Volume:#,0.##} {position.Symbol.Name}?", "Close"))
            {
                return;
            }

            // Closing leaves the position's volume at 0, so the result reads it before.
            string closed = Closed(position, position.Volume);
            Common.Domain.Traders.TradeSide closingSide = position.TradeSide == Common.Domain.Traders.TradeSide.Buy
                ? Common.Domain.Traders.TradeSide.Sell
                : Common.Domain.Traders.TradeSide.Buy;
            TradeOrder closing = Copy(position, closingSide, position.Volume);
            string error = Trading.ClosePosition(position.Id);
            TrackOrder(closing, "Close position", true, error);
            if (Report(position.Symbol.Name, error, closed))
            {
                // The account's deposit currency stands for US dollars here.
                _promptReviewService.OnTradeClosed(Trading.Deals.Last(d => d.PositionId == position.Id).NetProfit);
            }
        }

        /// <summary>
        /// Cancels the order, after the user agrees unless <paramref name="confirmed"/>; whether it was cancelled.
        /// </summary>
        public async Task<bool> CancelOrderAsync(TradeOrder order, bool confirmed)
        {
            if (!confirmed && !await ConfirmAsync(order.Symbol.Name, $"Cancel the {order.TradeSide} {order.OrderType} order of {order.Volume:#,0.##} {order.Symbol.Name}?", "Cancel order"))
            {
                return false;
            }

            Trading.CancelOrder(order.Id);
            return true;
        }

        public void ShowPosition(TradePosition position)
        {
            // The chart's view models are made on the main thread, as the chart's repositories expect.
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                var feed = new SymbolQuotesFeed(QuoteSource, position.Symbol.Name);
                var modified = new ModifiedPositionViewModel(position, feed, () => Margin(position.Symbol, position.Volume, position.EntryPrice),
                    () => Trading.Profit(position));
                ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
                var cards = new PositionCardsViewModel(position, feed, Trading, ToUserTime, account != null ? $"1:{account.Leverage}" : "-");
                IChartViewModel chart = CreateChart(position.Symbol.Name);
                ModifyPositionTabbedViewModel screen = null;
                var tabs = new List<ITabViewModel>
                {
                    new ModifyPositionMainTabViewModel(position.TradeSide, () => position.Volume, modified, feed.Quotes,
                        CreateSize(position.Symbol, position.Volume), SizeUnit(position.Symbol), volume => FormatVolume(position.Symbol, volume),
                        volume => ChangeVolume(position, volume),
                        () =>
                        {
                            // The screen follows the position the reverse opened.
                            if (Reverse(position))
                            {
                                NavigationService.Close(screen);
                                ShowPosition(Trading.Events.Last(e => e.ModifiedType == PositionModifiedType.Reversed).Position);
                            }
                        },
                        () => Double(position),
                        () => _ = ClosePositionAsync(position, true)),
                    new ModifyPositionProtectTabViewModel(position.Symbol, position.TradeSide, position.EntryPrice, () => position.Volume,
                        position.TakeProfit, position.StopLoss, feed.Quotes, () => Balance, amount => InDepositCurrency(position.Symbol, amount),
                        (takeProfit, stopLoss, isTrailing) =>
                        {
                            Trading.ModifyPosition(position.Id, takeProfit, stopLoss, isTrailing);
                            if (takeProfit.HasValue || stopLoss.HasValue)
                            {
                                _analyticService.Track(new ProtectionAddedEvent("Modify position", position.TradeSide, stopLoss.HasValue, takeProfit.HasValue));
                            }
                        }),
                    new ModifyPositionChartTabViewModel(chart, chart.PanelsCollectionViewModel.MainPanelViewModel.ChartContextViewModel,
                        c => ShowFullScreenChart(c, position.Symbol.Name), ShowFavoriteChartPeriods),
                    new ModifyPositionDetailsTabViewModel(cards, cards, cards, cards, cards)
                };
                NavigationService.Navigate(() => screen = new ModifyPositionTabbedViewModel(tabs, 0, _ribbonFactory.Create()));
                _analyticService.Track(new ModifyPositionOpenedEvent());
            });
        }

        /// <summary>
        /// A chart of the symbol over the period picked for charts; the caller disposes it.
        /// </summary>
        public IChartViewModel CreateChart(string symbolName)
        {
            return _chartFactory.Create(symbolName);
        }

        public void ShowFullScreenChart(IChartViewModel chart, string symbolName)
        {
            _fullScreenChartNavigator.Show(chart, symbolName);
        }

        /// <summary>
        /// Opens the dialog of the favourite chart periods, where one is picked for the charts.
        /// </summary>
        public void ShowFavoriteChartPeriods()
        {
            NavigationService.Navigate(() => _favoritePeriodsFactory.Create());
        }

        public void ModifyOrder(TradeOrder order)
        {
            var request = new NewOrderRequest(order.Symbol, order.OrderType, order.TradeSide, order.Volume, order.Price, order.TakeProfit,
                order.StopLoss, order.IsTrailingStopLoss, order.ExpiryUtc.HasValue ? ToUserTime(order.ExpiryUtc.Value) : (DateTime?)null, order.Comment,
                order.LimitRange);
            var feed = new SymbolQuotesFeed(QuoteSource, order.Symbol.Name);
            ModifyPendingOrderViewModel modify = null;
            modify = new ModifyPendingOrderViewModel(request, this, feed,
                changed => Trading.ModifyOrder(order.Id, changed.Volume, changed.Price, changed.TakeProfit, changed.StopLoss, changed.IsTrailingStopLoss,
                    changed.Expiry.HasValue ? UserTimeService.UserTimeToUtc(changed.Expiry.Value) : (DateTime?)null, changed.LimitRange),
                async () =>
                {
                    // A cancelled order has nothing left to modify.
                    if (await CancelOrderAsync(order, false))
                    {
                        NavigationService.Close(modify);
                    }
                });
            NavigationService.Navigate(modify);
        }

        public void ShowDeal(TradeDeal deal)
        {
            IReadOnlyList<TradeDeal> deals = Trading.Deals;
            var cards = new DealCardsViewModel(deal, deals.Where(d => d.PositionId == deal.PositionId),
                id => ShowDeal(Trading.Deals.First(d => d.Id == id)), ToUserTime, amount => InDepositCurrency(deal.Symbol, amount, deal.EntryPrice));
            DealDetailsViewModel.CardSet cardSet = cards.ToCardSet();
            cardSet.ClosingDeal = _closingDealCardFactory.Create(deal);
            NavigationService.Navigate(() => new DealDetailsViewModel(Task.FromResult(cardSet)));
        }

        public IEnumerable<IPositionViewModel> PositionRows(Func<TradePosition, bool> filter)
        {
            return Trading.Positions.Where(filter).Select(p => new PositionViewModel(p, this)).ToArray();
        }

        public IEnumerable<IOrderViewModel> OrderRows(Func<TradeOrder, bool> filter)
        {
            return Trading.Orders.Where(filter).Select(o => new OrderViewModel(o, this)).ToArray();
        }

        public IReadOnlyList<IDealViewModel> DealRows()
        {
            return Trading.Deals.Select(d => (IDealViewModel)new DealViewModel(d, this)).ToArray();
        }

        private void ChangeVolume(TradePosition position, decimal volume)
        {
            if (volume < position.Volume)
            {
                string closed = Closed(position, position.Volume - volume);
                Report(position.Symbol.Name, Trading.ClosePosition(position.Id, position.Volume - volume), closed);
            }
            else if (volume > position.Volume)
            {
                Report(position.Symbol.Name, Trading.Send(Copy(position, position.TradeSide, volume - position.Volume)), Opened(position.TradeSide, volume - position.Volume));
            }
        }

        /// <summary>
        /// Opens another position of the same side and size.
        /// </summary>
        public void Double(TradePosition position)
        {
            Report(position.Symbol.Name, Trading.Send(Copy(position, position.TradeSide, position.Volume)), Opened(position.TradeSide, position.Volume));
        }

        /// <summary>
        /// Closes the position and opens one of the same size on the other side; whether it did.
        /// </summary>
        public bool Reverse(TradePosition position)
        {
            string reversed = $"{position.TradeSide} position of {position.Volume:#,0.##} reversed";
            return Report(position.Symbol.Name, Trading.ReversePosition(position.Id), reversed);
        }

        private static TradeOrder Copy(TradePosition position, Common.Domain.Traders.TradeSide side, decimal volume)
        {
            return new TradeOrder(position.Symbol, Common.Domain.Trade.OrderType.Market, side, volume, null, null, null, false, null, position.Comment);
        }

        private async Task<bool> ConfirmAsync(string title, string question, string ok)
        {
            DialogResult<bool> result = await DialogService.ShowConfirmationAsync(title, question, ok, "Keep", PublicCancellationToken.None);
            return result.IsSuccess && result.Value;
        }

        private static string Closed(TradePosition position, decimal volume)
        {
            return $"{position.TradeSide} position of {volume:#,0.##} closed";
        }

        private static string Opened(Common.Domain.Traders.TradeSide side, decimal volume)
        {
            return $"{side} market order of {volume:#,0.##} filled";
        }

        /// <summary>
        /// Tells the analytics of an order sent from the current account and, when the account took it, of its acceptance.
        /// </summary>
        private void TrackOrder(TradeOrder order, string method, bool isClosingOrder, string error)
        {
            ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
            bool hasStopLoss = order.StopLoss.HasValue || order.StopLossPips.HasValue;
            bool hasTakeProfit = order.TakeProfit.HasValue || order.TakeProfitPips.HasValue;
            string type = order.OrderType.ToString();
            _analyticService.Track(new OrderSubmittedAnalyticEvent(order.Symbol.Name, order.Volume, type, method, account, order.TradeSide, isClosingOrder, hasStopLoss, hasTakeProfit));
            if (error == null)
            {
                _analyticService.Track(new OrderAcceptedAnalyticEvent(order.Symbol.Name, order.Volume, type, method, account, order.TradeSide, isClosingOrder, hasStopLoss, hasTakeProfit));
            }
        }

        /// <summary>
        /// Shows the result in the notification panel (the text of what was done, or the error); an error is also told in a message box.
        /// </summary>
        private bool Report(string title, string error, string done)
        {
            _notificationPanel.ShowTradingResult(new NotificationViewModel(title, error ?? done), error == null);
            if (error != null)
            {
                _ = DialogService.ShowMessageBoxAsync(title, error, "OK", PublicCancellationToken.None);
            }

            return error == null;
        }
    }
}
