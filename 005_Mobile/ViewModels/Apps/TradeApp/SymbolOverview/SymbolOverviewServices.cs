using System;
using Common.Domain.Autochartist;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.Sentiments;
using Common.Domain.CId.Watchlist;
using Common.Domain.EconomicCalendar;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Leverage;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.TradeStatistics;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.Analytics;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// The services the symbol overview and its cards work through.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(SymbolOverviewServices))]
    public sealed class SymbolOverviewServices
    {
        private readonly IFactory<IFluidOnBoardingRibbonViewModel> _ribbonFactory;

        public SymbolOverviewServices(
            ITradingSessionsService tradingSessionsService,
            IUserTimeService userTimeService,
            ILiveSentimentRepository liveSentimentRepository,
            IAutochartistRepository autochartistRepository,
            ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ICurrentWatchlistService currentWatchlistService,
            IWatchlistManagerService watchlistManagerService,
            IDialogService dialogService,
            INavigationService navigationService,
            IFactory<IFluidOnBoardingRibbonViewModel> ribbonFactory,
            ISymbolQuoteSource quoteSource,
            TradeServices tradeServices,
            SymbolDailyStatisticsRepository dailyStatisticsRepository,
            IMarketDepthSource marketDepthSource,
            IEconomicCalendarRepository economicCalendarRepository,
            AffectedSymbolsService affectedSymbolsService,
            IUIThreadDispatcher uiThreadDispatcher,
            IQuickTradeSettingsService quickTradeSettings,
            IFactory<SymbolPriceAlertsTabViewModel> priceAlertsTabFactory,
            IDynamicLeverageSource dynamicLeverageSource,
            ISymbolTradeStatisticsRepository tradeStatisticsRepository)
        {
            PriceAlertsTabFactory = priceAlertsTabFactory;
            DynamicLeverageSource = dynamicLeverageSource;
            TradeStatisticsRepository = tradeStatisticsRepository;
            DailyStatisticsRepository = dailyStatisticsRepository;
            MarketDepthSource = marketDepthSource;
            EconomicCalendarRepository = economicCalendarRepository;
            AffectedSymbolsService = affectedSymbolsService;
            UIThreadDispatcher = uiThreadDispatcher;
            TradeServices = tradeServices;
            QuickTradeSettings = quickTradeSettings;
            QuoteSource = quoteSource;
            _ribbonFactory = ribbonFactory;
            TradingSessionsService = tradingSessionsService;
            UserTimeService = userTimeService;
            LiveSentimentRepository = liveSentimentRepository;
            AutochartistRepository = autochartistRepository;
            CurrentLinkedAccountProvider = currentLinkedAccountProvider;
            CurrentWatchlistService = currentWatchlistService;
            WatchlistManagerService = watchlistManagerService;
            DialogService = dialogService;
            NavigationService = navigationService;
        }

        public IDynamicLeverageSource DynamicLeverageSource { get; }

        public ISymbolTradeStatisticsRepository TradeStatisticsRepository { get; }

        public ITradingSessionsService TradingSessionsService { get; }

        public ISymbolQuoteSource QuoteSource { get; }

        public TradeServices TradeServices { get; }

        /// <summary>
        /// Whether the main tab trades at once from its buttons, and with which protections.
        /// </summary>
        public IQuickTradeSettingsService QuickTradeSettings { get; }

        public SymbolDailyStatisticsRepository DailyStatisticsRepository { get; }

        /// <summary>
        /// Makes the overview's price alerts tab.
        /// </summary>
        public IFactory<SymbolPriceAlertsTabViewModel> PriceAlertsTabFactory { get; }

        public IMarketDepthSource MarketDepthSource { get; }

        public IEconomicCalendarRepository EconomicCalendarRepository { get; }

        public AffectedSymbolsService AffectedSymbolsService { get; }

        public IUIThreadDispatcher UIThreadDispatcher { get; }

        public IUserTimeService UserTimeService { get; }

        public ILiveSentimentRepository LiveSentimentRepository { get; }

        public IAutochartistRepository AutochartistRepository { get; }

        public ICurrentLinkedAccountProvider CurrentLinkedAccountProvider { get; }

        public ICurrentWatchlistService CurrentWatchlistService { get; }

        public IWatchlistManagerService WatchlistManagerService { get; }

        public IDialogService DialogService { get; }

        public INavigationService NavigationService { get; }

        public string BrokerName => CurrentLinkedAccountProvider.CurrentLinkedAccount?.Value?.BrokerName ?? string.Empty;

        public DateTime ToUserTime(DateTime utc)
        {
            return UserTimeService.UtcToUserTime(utc);
        }

        /// <summary>
        /// How the trade buttons that send an order at once do it: as quick trade is set, else by none (a tap opens the new
        /// order screen).
        /// </summary>
        public TapTradeMode TapTradeMode => !QuickTradeSettings.IsEnabled ? TapTradeMode.None
            : QuickTradeSettings.Mode == QuickTradeMode.SingleTap ? TapTradeMode.SingleTap : TapTradeMode.DoubleTap;

        /// <summary>
        /// The header of the symbol's trade panel: its name, day's change, high and low, watchlist star and moving prices.
        /// </summary>
        public SymbolTradeHeaderViewModel CreateTradeHeader(ISymbol symbol, ISymbolQuotesViewModel quotes)
        {
            return new SymbolTradeHeaderViewModel(
                new SymbolInfoViewModel(symbol, DailyStatisticsRepository.Get(symbol), CurrentWatchlistService, WatchlistManagerService, DialogService),
                quotes);
        }

        /// <summary>
        /// The size of the symbol's trade panels that send an order at once: 1,000 units, in lots or units as the symbol's
        /// asset class is set.
        /// </summary>
        public SizeControlViewModel CreateTradeSize(ISymbol symbol)
        {
            return TradeServices.CreateSize(symbol, 1000m);
        }

        /// <summary>
        /// Trade buttons that send a market order of the size at once, on a single or a double tap as quick trade is set (with
        /// quick trade off a tap opens the new order screen on that side). The order takes the take profit and stop loss that
        /// <paramref name="levels"/> gives for the side when it is sent; without it, those the quick trade settings give in pips
        /// from the price the order fills at.
        /// </summary>
        public SymbolQuickTradeViewModel CreateQuickTrade(ISymbol symbol, ISymbolQuotesViewModel quotes, ISizeViewModel size,
                                                          Func<TradeSide, (decimal? TakeProfit, decimal? StopLoss)> levels = null)
        {
            IQuickTradeSettingsService settings = QuickTradeSettings;
            decimal pipSize = symbol.GetDigitsInfo().PipSize;
            // The size is in lots or units, as made for the symbol; the order is sent in units.
            decimal sizeUnit = TradeServices.SizeUnit(symbol);
            return new SymbolQuickTradeViewModel(quotes, size, () => TapTradeMode != TapTradeMode.DoubleTap, (side, sizeValue) =>
            {
                decimal volume = sizeValue * sizeUnit;
                if (!settings.IsEnabled)
                {
                    OpenOrder(symbol, side);
                    return;
                }

                decimal? price = side == TradeSide.Buy ? quotes.Ask?.Price : quotes.Bid?.Price;
                decimal direction = side == TradeSide.Buy ? 1m : -1m;
                (decimal? takeProfit, decimal? stopLoss) = levels?.Invoke(side) ?? (
                    settings.IsTakeProfitEnabled ? price + direction * settings.TakeProfitPips * pipSize : null,
                    settings.IsStopLossEnabled ? price - direction * settings.StopLossPips * pipSize : null);
                // With the market range on, the order fills only within that many pips of the price shown.
                TradeServices.Send(new NewOrderRequest(symbol, OrderType.Market, side, volume, settings.IsMarketRangeEnabled ? price : null, takeProfit,
                    stopLoss, levels == null && settings.IsStopLossEnabled && settings.IsTrailingStopLoss, null, null,
                    settings.IsMarketRangeEnabled ? settings.MarketRangePips : null), "Quick trade");
            });
        }

        /// <summary>
        /// Opens the new order screen of the symbol on the given side and order kind.
        /// </summary>
        public void OpenOrder(ISymbol symbol, TradeSide side, OrderType orderType = OrderType.Market)
        {
            NavigationService.Navigate(() => new CreateOrderViewModel(symbol, side, orderType, this, TradeServices, _ribbonFactory.Create()));
        }
    }
}
