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
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.Symbols.Info;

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
        /// Opens the new order screen of the symbol on the given side and order kind.
        /// </summary>
        public void OpenOrder(ISymbol symbol, TradeSide side, OrderType orderType = OrderType.Market)
        {
            NavigationService.Navigate(() => new CreateOrderViewModel(symbol, side, orderType, this, TradeServices, _ribbonFactory.Create()));
        }
    }
}
