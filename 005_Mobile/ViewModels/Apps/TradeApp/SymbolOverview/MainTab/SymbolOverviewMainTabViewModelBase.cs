/*
 * Builds the main tab shared by both trade modes, all in the constructor: a quotes view model fed
 * from the quote source, a trade header over it, and every information card below. Subclasses add
 * their main trade card. They can read Symbol, Services, QuotesViewModel and
 * SymbolTradeHeaderViewModel, because these are set before their own constructor body runs.
 * Dispose detaches the quote handler and releases the header and the cards that hold
 * subscriptions.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The main tab of a symbol's overview: its trade card and the cards about the symbol below it.
    /// </summary>
    public abstract class SymbolOverviewMainTabViewModelBase : ViewModelBase, ITabViewModel, ITitleProvider, IDisposable
    {
        protected SymbolOverviewMainTabViewModelBase(ISymbol symbol, SymbolOverviewServices services, MarketDepthTradingAvailabilityViewModel availability)
        {
            Symbol = symbol;
            Services = services;
            QuotesViewModel = new SymbolQuotesViewModel();
            // The handler is attached and then called directly, which fills the quotes with
            // current prices before the header is built on them. Without that call, the quotes
            // stay empty until the next change arrives.
            Services.QuoteSource.QuotesChanged += OnQuotesChanged;
            OnQuotesChanged(symbol.Name);
            SymbolTradeHeaderViewModel = services.CreateTradeHeader(symbol, QuotesViewModel);
            // Full screen gets the chart the card holds at the tap, along with the symbol name.
            // The period switch action takes no arguments and is passed through as is.
            var chartCard = new SymbolOverviewChartCardViewModel(chart => services.TradeServices.ShowFullScreenChart(chart, symbol.Name),
                services.TradeServices.ShowFavoriteChartPeriods);
            // The chart is created here and handed to the card, which owns it from then on and
            // disposes it.
            chartCard.SetChart(services.TradeServices.CreateChart(symbol.Name));
            SymbolOverviewChartCardViewModel = chartCard;
            SymbolOverviewSentimentsCardViewModel = new SymbolOverviewSentimentsCardViewModel(symbol.Name, services.LiveSentimentRepository);
            SymbolOverviewMarketDepthCardViewModel = new SymbolOverviewMarketDepthCardViewModel(symbol, availability, services);
            SymbolOverviewNewsCardViewModel = new SymbolOverviewNewsCardViewModel(symbol, services);
            SymbolOverviewSymbolDescriptionCardViewModel = new SymbolOverviewSymbolDescriptionCardViewModel(symbol);
            // A trade is offered for a pattern only when it has a nonzero direction. A positive
            // direction gives a buy and a negative one a sell, both priced from
            // PredictionPriceFrom. A pattern with no direction, or with zero, gets null.
            SymbolOverviewAutochartistsCardViewModel = new SymbolOverviewAutochartistsCardViewModel(
                symbol.Name, symbol.Digits, symbol.AutochartistAlias, services.BrokerName, services.AutochartistRepository, services.ToUserTime, services.NavigationService,
                pattern => pattern.Direction is int direction && direction != 0
                    ? new BlotterTradeViewModel(symbol, direction > 0 ? TradeSide.Buy : TradeSide.Sell, (decimal?)pattern.PredictionPriceFrom, QuotesViewModel, services)
                    : null);
            SymbolOverviewDetailsCardViewModel = new SymbolOverviewDetailsCardViewModel(symbol);
            SymbolOverviewMarketHoursCardViewModel = new SymbolOverviewMarketHoursCardViewModel(symbol, services.TradingSessionsService, services.UserTimeService);
            SymbolOverviewTradeStatisticsCardViewModel = new SymbolOverviewTradeStatisticsCardViewModel(symbol.Name, services.TradeStatisticsRepository);
            SymbolOverviewLeverageCardViewModel = new SymbolOverviewLeverageCardViewModel(symbol.Name, services.DynamicLeverageSource);
        }

        public string Title => "Overview";

        protected ISymbol Symbol { get; }

        protected SymbolOverviewServices Services { get; }

        protected SymbolQuotesViewModel QuotesViewModel { get; }

        protected SymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolOverviewChartCardViewModel SymbolOverviewChartCardViewModel { get; }

        public ISymbolOverviewSentimentsCardViewModel SymbolOverviewSentimentsCardViewModel { get; }

        public ISymbolOverviewMarketDepthCardViewModel SymbolOverviewMarketDepthCardViewModel { get; }

        public ISymbolOverviewNewsCardViewModel SymbolOverviewNewsCardViewModel { get; }

        public ISymbolOverviewSymbolDescriptionCardViewModel SymbolOverviewSymbolDescriptionCardViewModel { get; }

        public ISymbolOverviewAutochartistsCardViewModel SymbolOverviewAutochartistsCardViewModel { get; }

        public ISymbolOverviewDetailsCardViewModel SymbolOverviewDetailsCardViewModel { get; }

        public ISymbolOverviewMarketHoursCardViewModel SymbolOverviewMarketHoursCardViewModel { get; }

        public ISymbolOverviewTradeStatisticsCardViewModel SymbolOverviewTradeStatisticsCardViewModel { get; }

        public ISymbolOverviewLeverageCardViewModel SymbolOverviewLeverageCardViewModel { get; }

        public void Dispose()
        {
            Services.QuoteSource.QuotesChanged -= OnQuotesChanged;
            // The casts below hold because the constructor sets these properties to the concrete
            // card classes, which implement IDisposable.
            SymbolTradeHeaderViewModel.Dispose();
            ((IDisposable)SymbolOverviewSentimentsCardViewModel).Dispose();
            ((IDisposable)SymbolOverviewChartCardViewModel).Dispose();
            ((IDisposable)SymbolOverviewMarketDepthCardViewModel).Dispose();
        }

        private void OnQuotesChanged(string symbolName)
        {
            // The quote source raises for every symbol, so only a change for this symbol, with
            // both quotes available, updates the view model.
            if (symbolName == Symbol.Name && Services.QuoteSource.TryGetQuotes(symbolName, out Quote bid, out Quote ask))
            {
                QuotesViewModel.Update(bid, ask);
            }
        }
    }
}
