/*
 * The first test drives three symbol overview cards through one SymbolOverviewServices built
 * mostly from substitutes, with null for the services they do not use. The depth card follows the
 * order book while open, and stops its subscription when disposed. The news card picks the next
 * economic event for the symbol's currencies and opens its details. The affected-symbols list then
 * shows the watchlist symbols that share the event's currency. The second test runs the sentiments
 * and Autochartist cards against a StandInServer over a real connection. It polls until the
 * server's data has arrived, then checks what each card shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Autochartist;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Sentiments;
using Common.Domain.Copy;
using Common.Domain.EconomicCalendar;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using NSubstitute;
using TradingServer;
using Xunit;

namespace Mobile.Tests
{
    public class SymbolOverviewTests
    {
        /// <summary>
        /// Currency pairs: EURUSD is EUR/USD, USDJPY is USD/JPY and AUDCAD is AUD/CAD, so only the
        /// first two touch USD.
        /// </summary>
        private static readonly ISymbol[] _symbols =
        {
            new Symbol(1, "EURUSD", "Euro vs US Dollar", 5, "EUR", "USD"),
            new Symbol(3, "USDJPY", "US Dollar vs Japanese Yen", 3, "USD", "JPY"),
            new Symbol(9, "AUDCAD", "Australian Dollar vs Canadian Dollar", 5, "AUD", "CAD")
        };

        [Fact]
        public void TheOverviewFollowsTheOrderBookWhileOpenAndShowsTheNextEventOfTheSymbolsCurrenciesWithTheSymbolsItTouches()
        {
            var depth = Substitute.For<IMarketDepthSource>();
            var subscription = Substitute.For<IDisposable>();
            // This subscription must be disposed when the depth card is disposed.
            depth.Subscribe("EURUSD").Returns(subscription);
            var uiThread = Substitute.For<IUIThreadDispatcher>();
            // The dispatcher runs every action immediately on the calling thread and returns a
            // completed task.
            uiThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>()).Returns(Task.CompletedTask);
            DateTime now = DateTime.UtcNow;
            var calendar = Substitute.For<IEconomicCalendarRepository>();
            // Matches only when the requested currencies are exactly EUR and USD, in any order.
            calendar.GetEventsAsync(Arg.Is<IEnumerable<string>>(c => c.OrderBy(x => x).SequenceEqual(new[] { "EUR", "USD" })), Arg.Any<IPublicCancellationToken>())
                .Returns(new IEconomicEventInfo[]
                {
                    new EconomicEventInfo("CPI m/m", "US", "USD", 3, now.AddDays(-1)),
                    new EconomicEventInfo("Non-Farm Payrolls", "US", "USD", 3, now.AddHours(2)),
                    new EconomicEventInfo("ECB Main Refinancing Rate", "EU", "EUR", 3, now.AddDays(1))
                });
            var userTime = Substitute.For<IUserTimeService>();
            // User time equals UTC, so event times are compared unchanged.
            userTime.UtcToUserTime(Arg.Any<DateTime>()).Returns(call => call.Arg<DateTime>());
            var symbolRepository = Substitute.For<IAllWatchlistSymbolRepository>();
            symbolRepository.TryGetSymbolsAsync(Arg.Any<IPublicCancellationToken>()).Returns(Task.FromResult<IReadOnlyCollection<ISymbol>>(_symbols));
            var navigation = NavigationSubstitute.Create();
            INavigatableViewModel opened = null;
            // Captures each view model passed to Navigate, so the last screen opened can be
            // inspected.
            navigation.Navigate(Arg.Do<INavigatableViewModel>(viewModel => opened = viewModel));
            var services = new SymbolOverviewServices(null, userTime, null, null, null, null, null, null, navigation, null, null, null, null, depth, calendar,
                                                      new AffectedSymbolsService(symbolRepository, null, navigation), uiThread, null, null, null, null);

            var depthCard = new SymbolOverviewMarketDepthCardViewModel(_symbols[0], null, services);
            // No depth has been supplied yet, so the card starts with no rows.
            Assert.True(depthCard.CollectionViewModel.IsEmpty);
            // The out slots 1 and 2 receive the bids and the asks; returning true means depth
            // exists for the symbol.
            depth.TryGetDepth("EURUSD", out Arg.Any<IReadOnlyList<DepthQuote>>(), out Arg.Any<IReadOnlyList<DepthQuote>>()).Returns(call =>
            {
                call[1] = new[] { new DepthQuote(1.0811m, 300000), new DepthQuote(1.0812m, 100000) };
                call[2] = new[] { new DepthQuote(1.0813m, 200000) };
                return true;
            });
            // Raising DepthChanged for EURUSD makes the card read the depth through TryGetDepth.
            depth.DepthChanged += Raise.Event<Action<string>>("EURUSD");

            var rows = depthCard.CollectionViewModel.UIThreadCollection;
            // Bids are shown best first: 1.0812 above 1.0811, each formatted to the symbol's 5
            // digits.
            Assert.Equal(new[] { "1.08120", "1.08110" }, rows.Select(r => r.BidViewModel.Price.Value.GetFormattedPrice()));
            Assert.Equal("1.08130", rows[0].AskViewModel.Price.Value.GetFormattedPrice());
            // With two bids and one ask, the second row has no ask price.
            Assert.Null(rows[1].AskViewModel.Price);
            // Disposing the card disposes its depth subscription exactly once.
            depthCard.Dispose();
            subscription.Received(1).Dispose();

            var newsCard = new SymbolOverviewNewsCardViewModel(_symbols[0], services);
            // A future USD event exists, so the news card is visible; the past CPI event is
            // skipped.
            Assert.True(newsCard.IsVisible);
            Assert.Equal("Non-Farm Payrolls", newsCard.MainNewsInfoViewModel.Name);

            // Opening the details and then its affected symbols navigates twice; opened ends up
            // holding the symbol list.
            newsCard.ShowDetailsCommand.Execute();
            ((NewsDetailsViewModel)opened).ShowAffectedSymbolsCommand.Execute();
            // USD touches EURUSD and USDJPY but not AUDCAD.
            Assert.Equal(new[] { "EURUSD", "USDJPY" }, ((AffectedSymbolListViewModel)opened).Items.Select(i => i.Name));
        }

        [Fact]
        public async Task TheSentimentsCardShowsTheServersLongShortSplitAndTheAutochartistCardAPatternThatOpensItsDetails()
        {
            // Created with port 0; the client then connects through server.Port, read after Start.
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            var signIn = new CIdMainConnectionManager(connection);
            // Signs up a new account on the server before the copy-trading connection is built
            // over the same connection.
            await signIn.SignUp("cards@example.com", "Secret123!", false);
            var serverConnection = new CopyTradingConnection(connection, signIn);
            var sentiments = new LiveSentimentRepository(serverConnection, Substitute.For<IPowerConsumingMainThreadTimerFactory>());
            var navigation = NavigationSubstitute.Create();

            var sentimentsCard = new SymbolOverviewSentimentsCardViewModel("EURUSD", sentiments);
            // Sentiments for AUDUSD are expected to stay hidden.
            var unheldCard = new SymbolOverviewSentimentsCardViewModel("AUDUSD", sentiments);
            var autochartistCard = new SymbolOverviewAutochartistsCardViewModel("EURUSD", 5, "EURUSD", "Elronex", new AutochartistRepository(serverConnection),
                                                                                time => time, navigation, _ => null);
            // Polls every 50 ms, at most 200 times (about 10 seconds), until both cards have their
            // data; the assertions run after the loop either way.
            for (int wait = 0; wait < 200 && !(sentimentsCard.Visibility == SymbolSentimentVisibility.BottomCard && autochartistCard.AutochartistViewModel != null); wait++)
            {
                await Task.Delay(50);
            }

            Assert.Equal(SymbolSentimentVisibility.BottomCard, sentimentsCard.Visibility);
            // The buy and sell percentages split 100 between them.
            Assert.Equal(100, sentimentsCard.BuyPercentage + sentimentsCard.SellPercentage);
            Assert.Equal(SymbolSentimentVisibility.Hidden, unheldCard.Visibility);
            Assert.True(autochartistCard.IsVisible);
            // The first time frame offered is M15.
            Assert.Equal("M15", autochartistCard.TimeFrames[0].Name);
            Assert.False(string.IsNullOrEmpty(autochartistCard.AutochartistViewModel.PatternString));
            autochartistCard.ShowDetailsCommand.Execute();
            // The details screen receives the symbol name and the same Autochartist view model
            // instance the card shows.
            navigation.Received(1).Navigate(Arg.Is<AutochartistDetailsViewModel>(details =>
                details.SymbolName == "EURUSD" && details.AutochartistViewModel == autochartistCard.AutochartistViewModel));
        }
    }
}
