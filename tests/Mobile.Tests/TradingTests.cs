/*
 * Exercises the trade app's order ticket, positions, orders and history view models against a real
 * TradingService fed by stubbed quotes for one symbol. The constructor builds the symbol, quote
 * source and TradeServices once per test, with an inline dispatcher so that changes reach the view
 * models before each assert. Prices move only through SetQuotes, which restubs the quote source
 * and then raises QuotesChanged. Positions, orders and deals are always read back from _trading,
 * while the view models are checked for what they show.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Copy;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    /// <summary>
    /// Jobs 8-11 through the trade app's view models over the domain's trading service, priced by quotes set here.
    /// </summary>
    public class TradingTests
    {
        /// <summary>
        /// Quote source shared by TradingService, TradeServices and every quotes feed; SetQuotes is
        /// the only place that stubs it.
        /// </summary>
        private readonly ISymbolQuoteSource _quotes = Substitute.For<ISymbolQuoteSource>();
        private readonly ISymbol _symbol = Substitute.For<ISymbol>();
        private readonly IDialogService _dialogs = Substitute.For<IDialogService>();
        /// <summary>
        /// Navigation substitute whose received calls the modify and history tests read to get the
        /// view model that was pushed.
        /// </summary>
        private readonly INavigationService _navigation = NavigationSubstitute.Create();
        /// <summary>
        /// Real trading service, so fills, closes and profits come from domain code rather than
        /// from stubs.
        /// </summary>
        private readonly TradingService _trading;
        private readonly TradeServices _services;

        public TradingTests()
        {
            // EURUSD with 5 digits, priced in USD as is the account's deposit currency, so profit
            // needs no conversion.
            _symbol.Name.Returns("EURUSD");
            _symbol.Digits.Returns(5);
            // Starting spread is bid 1.10000 and ask 1.10010; market buys fill at the ask.
            SetQuotes(1.10000m, 1.10010m);
            _symbol.QuoteAsset.Returns(new Asset(2, "USD", 5));
            var accounts = Substitute.For<ICurrentLinkedAccountProvider>();
            accounts.CurrentLinkedAccount.Value.Returns(new CIdTraderAccount { DepositCurrency = "USD" });
            _trading = new TradingService(_quotes, accounts, new CopyTradingConnection(new ServerConnection("127.0.0.1", 0), Substitute.For<ICIdMainConnectionManager>()),
                Substitute.For<Common.Domain.Watchlist.IAllWatchlistSymbolRepository>());
            // Runs every action at once on the calling thread and returns true from its second
            // delegate, so UI updates happen inside each command call.
            var inline = new ThreadDispatcher(action => action(), () => true);
            var userTime = Substitute.For<Common.Domain.Time.IUserTimeService>();
            // User time is set equal to UTC, so times pass through unchanged.
            userTime.UtcToUserTime(Arg.Any<DateTime>()).Returns(call => call.Arg<DateTime>());
            // The same inline dispatcher fills both dispatcher slots, and four dependencies are
            // left null.
            _services = new TradeServices(_trading, _quotes, userTime, _dialogs, _navigation,
                null, null, null, null, new NotificationPanelViewModel(), Substitute.For<Mobile.ViewModels.Dialogs.PromptReview.IPromptReviewService>(),
                inline, inline, Substitute.For<Core.Container.IFactory<TradeDeal, Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.IDealDetailsClosingDealMapCardViewModel>>(),
                accounts, new Mobile.ViewModels.Services.AssetClass.AssetClassSettingsService(Substitute.For<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>()),
                Substitute.For<Common.Domain.Analytic.IAnalyticService>(), new SymbolDailyStatisticsRepository(_quotes, Substitute.For<Common.Domain.TrendBars.ITrendBarSource>()));
        }

        [Fact]
        public void NewOrderPlacesTheTypedSizeAtTheAskAndItsButtonNamesTheSize()
        {
            // A buy market ticket fed by a live quotes feed, which sends its requests through
            // TradeServices.Send.
            var ticket = new NewMarketOrderTabWrapperViewModel(_symbol, TradeSide.Buy, new SymbolQuotesFeed(_quotes, "EURUSD").Quotes, r => _services.Send(r), _services, MarketRange());

            ticket.SizeWithExpectedMarginViewModel.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value = 5000m;
            // The button text comes from the side, the typed size with a thousands separator, and
            // the symbol name.
            Assert.Equal("Buy 5,000 EURUSD", ticket.PlaceOrderButtonDescriptionViewModel.Value);
            ticket.PlaceOrderCommand.Execute(null);

            TradePosition position = Assert.Single(_trading.Positions);
            // The volume is 5000 as typed and the entry is the ask of 1.10010, not the bid.
            Assert.Equal((5000m, 1.10010m), (position.Volume, position.EntryPrice));
        }

        [Fact]
        public void TheTicketRefusesAnEmptySizeAndAnEmptyPriceWithItsMessage()
        {
            SymbolQuotesViewModel quotes = new SymbolQuotesFeed(_quotes, "EURUSD").Quotes;
            var market = new NewMarketOrderTabWrapperViewModel(_symbol, TradeSide.Buy, quotes, r => _services.Send(r), _services, MarketRange());
            var size = market.SizeWithExpectedMarginViewModel.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel;
            // A size of zero counts as empty. Placing the order then stores the message under the
            // "Value" key instead of sending.
            size.Value = 0m;
            market.PlaceOrderCommand.Execute(null);
            Assert.Equal("Enter a size.", size.Errors["Value"]);

            var limit = new NewLimitPendingOrderTabWrapperViewModel(_symbol, TradeSide.Buy, quotes, r => _services.Send(r), () => DateTime.Now, _services,
                new SymbolDailyStatistics(_symbol, _quotes, Substitute.For<Common.Domain.TrendBars.ITrendBarSource>()));
            // A zero entry price is refused in the same way, under the "Price" key.
            limit.EntryPriceViewModel.Price = 0m;
            limit.PlaceOrderCommand.Execute(null);
            Assert.Equal("Enter a price.", limit.EntryPriceViewModel.Errors["Price"]);
            // Neither refusal reached the trading service.
            Assert.Empty(_trading.Positions);
            Assert.Empty(_trading.Orders);

            // A buy limit of 1.09000 sits below the ask of 1.10010, so it stays pending as an
            // order.
            limit.EntryPriceViewModel.Price = 1.09000m;
            limit.PlaceOrderCommand.Execute(null);
            Assert.Equal(1.09000m, Assert.Single(_trading.Orders).Price);
        }

        [Fact]
        public void PositionsShowEachMarketOrderWithMovingProfitAndCloseByTapAfterAskingOrAtOnceByDoubleTap()
        {
            // The tab is created before the buys, so it must pick up positions as they open.
            var tab = new MainPositionsTabViewModel(_services);
            Buy(1000m);
            Buy(2000m);
            Assert.Equal(2, tab.Positions.Count);

            SetQuotes(1.10110m, 1.10120m);
            // The first buy of 1000 opened at 1.10010 and is now valued at the bid of 1.10110:
            // (1.10110 - 1.10010) * 1000 = 1.
            Assert.Equal(1m, tab.Positions[0].NetProfit);

            // Every confirmation dialog answers yes, so the single-tap close goes through after
            // asking.
            _dialogs.ShowConfirmationAsync(null, null, null, null, null).ReturnsForAnyArgs(Task.FromResult(DialogResult.Success(true)));
            tab.Positions[0].CloseSingleTapCommand.Execute(null);
            Assert.Single(tab.Positions);
            // The double tap closes the remaining position without the dialog.
            tab.Positions[0].CloseDoubleTapCommand.Execute(null);
            Assert.Empty(tab.Positions);
            // Each close leaves one deal.
            Assert.Equal(2, _trading.Deals.Count);
        }

        [Fact]
        public void APendingOrderIsModifiedAndCancelledFromItsRowAndOneTheMarketReachesFills()
        {
            var tab = new MainOrdersTabViewModel(_services);
            // Sent straight to the trading service; the tab must list it anyway.
            _trading.Send(new TradeOrder(_symbol, Common.Domain.Trade.OrderType.Limit, TradeSide.Buy, 1000m, 1.09000m, null, null, false, null, null));
            IOrderViewModel row = Assert.Single(tab.Items);

            row.ModifyPendingOrderCommand.Execute(null);
            // The modify screen is the only navigation so far, and its first argument is the view
            // model.
            var modify = (ModifyPendingOrderViewModel)_navigation.ReceivedCalls().Single().GetArguments()[0];
            modify.EntryPriceViewModel.Price = 1.09500m;
            modify.ModifyCommand.Execute(null);
            Assert.Equal(1.09500m, Assert.Single(_trading.Orders).Price);

            // Cancelling removes the order from the tab.
            tab.Items[0].CancelOrderDoubleTapCommand.Execute(null);
            Assert.Empty(tab.Items);

            _trading.Send(new TradeOrder(_symbol, Common.Domain.Trade.OrderType.Limit, TradeSide.Buy, 1000m, 1.10000m, null, null, false, null, null));
            // The ask drops to the limit price of 1.10000, which fills the order, so it leaves the
            // tab and turns into a position at that price.
            SetQuotes(1.09990m, 1.10000m);
            Assert.Empty(tab.Items);
            Assert.Equal(1.10000m, Assert.Single(_trading.Positions).EntryPrice);
        }

        [Fact]
        public void AClosedPositionShowsInHistoryWithItsTotalAndOpensItsDealDetails()
        {
            var tab = new MainHistoryTabViewModel(_services);
            Buy(1000m);
            SetQuotes(1.10210m, 1.10220m);
            // Closed through the service rather than the view model; the history tab must still
            // show the deal.
            _trading.ClosePosition(_trading.Positions.Single().Id);

            IDealViewModel deal = Assert.Single(tab.Items);
            // Entry 1.10010 and close at the bid 1.10210 give (1.10210 - 1.10010) * 1000 = 2. That
            // amount is both the deal's NetPL and the tab's realized total.
            Assert.Equal((2m, 2m), (deal.NetPL, tab.RealizedPL.Value));

            deal.ShowDealDetailsCommand.Execute(null);
            // Last() because showing details may come after other navigation calls.
            var details = (DealDetailsViewModel)_navigation.ReceivedCalls().Last().GetArguments()[0];
            Assert.Equal("EURUSD", details.SymbolCardViewModel.SymbolName);
        }

        /// <summary>
        /// Stubs the quote source to report the given bid and ask for EURUSD. It then raises
        /// QuotesChanged so that subscribers read the new pair. The stub must come before the
        /// event, or listeners would read the old quotes.
        /// </summary>
        private void SetQuotes(decimal bid, decimal ask)
        {
            // Writes the two quotes into the out arguments at positions 1 and 2 and reports
            // success.
            _quotes.TryGetQuotes("EURUSD", out Arg.Any<Quote>(), out Arg.Any<Quote>()).Returns(call =>
            {
                (call[1], call[2]) = (new Quote(bid, default), new Quote(ask, default));
                return true;
            });
            _quotes.QuotesChanged += Raise.Event<Action<string>>("EURUSD");
        }

        /// <summary>
        /// Market range settings for the ticket, backed by a substituted settings service.
        /// </summary>
        private static Mobile.ViewModels.Settings.QuickTrade.QuickTradeMarketRangeViewModel MarketRange()
        {
            return new Mobile.ViewModels.Settings.QuickTrade.QuickTradeMarketRangeViewModel(Substitute.For<Mobile.ViewModels.Services.QuickTrade.IQuickTradeSettingsService>());
        }

        /// <summary>
        /// Sends a market buy of the given volume through TradeServices and asserts that the send
        /// was accepted.
        /// </summary>
        private void Buy(decimal volume)
        {
            Assert.True(_services.Send(new NewOrderRequest(_symbol, Common.Domain.Trade.OrderType.Market, TradeSide.Buy, volume, null, null, null, false, null, null)));
        }
    }
}
