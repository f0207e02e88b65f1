using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Copy;
using Common.Domain.Copy.Followers;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;
using NSubstitute;
using TradingServer;
using Xunit;

namespace Mobile.Tests
{
    public class BlotterTests
    {
        [Fact]
        public async Task TheFeedListsATradeAndTheBrokersMessagesHidesAKindOrATopicTurnedOffAndOpensANewsStory()
        {
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            var signIn = new CIdMainConnectionManager(connection);
            await signIn.SignUp("feed@example.com", "Secret123!", false);
            var quotes = Substitute.For<ISymbolQuoteSource>();
            quotes.TryGetQuotes("EURUSD", out Arg.Any<Quote>(), out Arg.Any<Quote>()).Returns(call =>
            {
                call[1] = new Quote(1.1000m, default);
                call[2] = new Quote(1.1002m, default);
                return true;
            });
            var symbol = Substitute.For<ISymbol>();
            symbol.Name.Returns("EURUSD");
            symbol.BaseAsset.Name.Returns("EUR");
            var trading = new TradingService(quotes, Substitute.For<ICurrentLinkedAccountProvider>(), new CopyTradingConnection(connection, signIn),
                Substitute.For<Common.Domain.Watchlist.IAllWatchlistSymbolRepository>());
            Assert.Null(trading.Send(new TradeOrder(symbol, OrderType.Market, TradeSide.Buy, 1000m, null, null, null, false, null, null)));
            var filters = new BlotterFilterRepository();
            var updates = new BlotterFilterPartialUpdateService(filters, new PartialUpdateRequestToBlotterFilterTranslator());
            var repository = new BlotterItemRepository(new CopyTradingConnection(connection, signIn), filters,
                new TradingBlotterItems(trading), new FeedEventItems(new SymbolRepository(new CopyTradingConnection(connection, signIn))), updates);
            var navigation = NavigationSubstitute.Create();
            var userTime = Substitute.For<Common.Domain.Time.IUserTimeService>();
            userTime.UtcToUserTime(Arg.Any<DateTime>()).Returns(call => call.Arg<DateTime>());
            var tradeServices = new TradeServices(trading, quotes, userTime, null, navigation, null, null, null, null, null, null, null, null, null, null,
                new Mobile.ViewModels.Services.AssetClass.AssetClassSettingsService(Substitute.For<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>()), null, null);
            var symbolServices = new SymbolOverviewServices(null, null, null, null, null, null, null, null, navigation, null, quotes, tradeServices, null, null, null, null, null,
                Substitute.For<IQuickTradeSettingsService>(), null, null, null);
            var feed = new BlotterAppViewModel(repository, new BlotterItemViewModelFactory(navigation, Substitute.For<IFollowerRepository>(), null, null,
                Substitute.For<IBlotterSymbolValueFormatterService>(), symbolServices), navigation);

            await Until(() => feed.Items.Any(i => i is IMarketOrderFilledItemViewModel));
            Assert.Contains(feed.Items, i => i is IBrokerNewsItemViewModel);
            var filter = new FilterEventsViewModel(filters, updates, navigation);
            var tradingGroup = filter.Groups.Cast<BlotterFilterGroupViewModel>().First(g => g.Title == "Trading");

            // As the group's check box does: its binding sets the value, then its click runs the command.
            tradingGroup.IsChecked = false;
            tradingGroup.ToggleIsCheckedCommand.Execute(null);
            await Until(() => !feed.Items.Any(i => i is IMarketOrderFilledItemViewModel));
            Assert.Contains(feed.Items, i => i is IBrokerNewsItemViewModel);

            tradingGroup.IsChecked = true;
            tradingGroup.ToggleIsCheckedCommand.Execute(null);
            await Until(() => feed.Items.Any(i => i is IMarketOrderFilledItemViewModel));

            // A topic of the broker's messages turned off on its own screen hides its messages only.
            await Until(() => filters.Filter.BrokerMessages.Count == 3);
            var topics = new BrokerMessagesViewModel(filters, updates).AllItemsGroupViewModel.Items.First(i => i.Title == "Service");
            topics.IsChecked = false;
            topics.ToggleIsCheckedCommand.Execute(null);
            await Until(() => feed.Items.OfType<IBrokerNewsItemViewModel>().Count() == 3);

            feed.Items.OfType<IFxStreetNewsItemViewModel>().First().ShowDetailsCommand.Execute(null);
            navigation.Received(1).Navigate(Arg.Is<HtmlViewerViewModel>(d => d.Html.Length > 0));
        }

        private static async Task Until(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10), "The feed did not change in time");
                await Task.Delay(50);
            }
        }
    }
}
