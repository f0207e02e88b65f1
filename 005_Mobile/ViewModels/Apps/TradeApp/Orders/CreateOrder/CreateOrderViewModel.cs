/*
 * Builds the new order screen for one symbol. One quotes feed, one send action and one clock are
 * shared by the four order tabs. Each tab gets the side the screen was opened with. The send
 * action closes the screen only when Send returns true. The tab shown first is chosen from the
 * order type. Dispose releases the status notice and the quotes feed that the screen itself
 * created.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// The new order screen of a symbol: market, limit, stop and stop limit tabs sharing the side
    /// the screen was opened with, and the closed-market notice.
    /// </summary>
    public sealed class CreateOrderViewModel : ViewModelBase, ITabbedPageViewModel, IDisposable
    {
        /// <summary>
        /// Created here and disposed in Dispose.
        /// </summary>
        private readonly SymbolStatusMessageViewModel _statusMessage;
        /// <summary>
        /// Created here and disposed in Dispose. Its quotes object is handed to every tab, so all
        /// four tabs read the same prices.
        /// </summary>
        private readonly SymbolQuotesFeed _quotesFeed;
        private ITabViewModel _selectedTabViewModel;

        public CreateOrderViewModel(ISymbol symbol, TradeSide tradeSide, OrderType orderType, SymbolOverviewServices services, TradeServices tradeServices, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            _statusMessage = new SymbolStatusMessageViewModel(
                new MarketDepthTradingAvailabilityViewModel(symbol, services.TradingSessionsService, services.UserTimeService));
            _quotesFeed = new SymbolQuotesFeed(tradeServices.QuoteSource, symbol.Name);
            var quotes = _quotesFeed.Quotes;
            // Shared by all tabs. When Send returns false the screen stays open, so the user can
            // change the order and send again.
            Action<NewOrderRequest> send = request =>
            {
                if (tradeServices.Send(request))
                {
                    tradeServices.NavigationService.Close(this);
                }
            };
            // The user time is read on each call, so the pending tabs get the current time rather
            // than the time the screen was opened.
            Func<DateTime> now = () => services.ToUserTime(DateTime.UtcNow);
            // Fetched once, then shared by the three pending tabs.
            SymbolDailyStatistics statistics = services.DailyStatisticsRepository.Get(symbol);
            var tabs = new ITabViewModel[]
            {
                // The market range is the one quick trades are sent with.
                new NewMarketOrderTabWrapperViewModel(symbol, tradeSide, quotes, send, tradeServices, new QuickTradeMarketRangeViewModel(services.QuickTradeSettings)),
                new NewLimitPendingOrderTabWrapperViewModel(symbol, tradeSide, quotes, send, now, tradeServices, statistics),
                new NewStopPendingOrderTabWrapperViewModel(symbol, tradeSide, quotes, send, now, tradeServices, statistics),
                new NewStopLimitPendingOrderTabWrapperViewModel(symbol, tradeSide, quotes, send, now, tradeServices, statistics)
            };
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(tabs);
            // Limit opens tab 1, Stop tab 2 and StopLimit tab 3. Market or any other type opens
            // the market tab at 0, so this mapping must follow the order of the tabs array above.
            _selectedTabViewModel = tabs[orderType == OrderType.Limit ? 1 : orderType == OrderType.Stop ? 2 : orderType == OrderType.StopLimit ? 3 : 0];
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        public string AnalyticScreenId => "CreateOrder";

        public ISymbolStatusMessageViewModel SymbolStatusMessageViewModel => _statusMessage;

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public void Dispose()
        {
            _statusMessage.Dispose();
            _quotesFeed.Dispose();
        }
    }
}
