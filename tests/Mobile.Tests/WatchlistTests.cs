/*
 * Drives the watchlist header, symbol picker and symbol rows over real watchlist repositories.
 * Those repositories are backed by a stubbed cloud service whose promises are already complete. A
 * list is created or renamed through a stubbed text dialog, whose options are captured so that the
 * validator can be checked. The picker writes chosen symbols into the current list, and the rows
 * read prices from stubbed quotes and daily statistics from one stubbed bar. Prices change only
 * through SetQuotes, which restubs and then raises QuotesChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class WatchlistTests
    {
        /// <summary>
        /// Two symbols that the picker filters can tell apart: "EUR" matches only the first and
        /// "JPY" only the second.
        /// </summary>
        private static readonly ISymbol[] _symbols =
        {
            new Symbol(1, "EURUSD", "Euro vs US Dollar", 5, "EUR", "USD"),
            new Symbol(3, "USDJPY", "US Dollar vs Japanese Yen", 3, "USD", "JPY")
        };

        [Fact]
        public void AListIsCreatedUnderAFreeNameFilledFromTheSymbolPickerAndItsRowsShowMovingPricesUntilRemoved()
        {
            var symbolRepository = Substitute.For<IAllWatchlistSymbolRepository>();
            symbolRepository.TryGetSymbolsAsync(Arg.Any<IPublicCancellationToken>()).Returns(Task.FromResult<IReadOnlyCollection<ISymbol>>(_symbols));
            (CloudWatchlistRepository cloud, AllWatchlistRepository watchlists) = CreateRepositories(symbolRepository);
            var current = new CurrentWatchlistService(watchlists);
            var dialogs = Substitute.For<IDialogService>();
            InputDialogOptions asked = null;
            // Captures the dialog options so that their validator can be called, and answers
            // "Majors" as if typed.
            dialogs.ShowTextInputDialogAsync(Arg.Do<InputDialogOptions>(o => asked = o)).Returns(Task.FromResult(DialogResult.Success("Majors")));
            var navigation = NavigationSubstitute.Create();

            new WatchlistHeaderViewModel(watchlists, current, cloud, dialogs, navigation, Substitute.For<IBuildConfiguration>(), Substitute.For<IAnalyticService>()).CreateWatchlistCommand.Execute();

            // A blank name and "popular markets" are both refused, because the validator returns a
            // message for each.
            Assert.NotNull(asked.Validator.GetErrorMessage(" "));
            Assert.NotNull(asked.Validator.GetErrorMessage("popular markets"));
            Assert.Equal("Majors", current.Current.Name);

            var picker = new FindAndAddSymbolTreeViewModel(symbolRepository, current, cloud, navigation, Substitute.For<IAnalyticService>());
            // Each filter leaves exactly one row, which Single() enforces, and toggling it marks
            // that symbol for inclusion.
            foreach (string filter in new[] { "EUR", "JPY" })
            {
                picker.FilterText = filter;
                picker.Symbols.Single().IncludableSymbolViewModel.ToggleIsIncludedCommand.Execute();
            }

            picker.ApplyCommand.Execute();
            // Applying writes both symbols to the current list, in the order they were picked.
            Assert.Equal(new[] { "EURUSD", "USDJPY" }, current.Current.Symbols);

            var quotes = Substitute.For<ISymbolQuoteSource>();
            var bars = Substitute.For<ITrendBarSource>();
            // One bar for EURUSD: the first price is 1.08, the high is 1.09 and the low is 1.07.
            bars.GetTrendBarsAsync("EURUSD", 1440, 1, Arg.Any<IPublicCancellationToken>())
                .Returns(Task.FromResult<IReadOnlyList<TrendBar>>(new[] { new TrendBar(new DateTimeKey(DateTime.UtcNow.Date), 1.08, 1.09, 1.07, 1.085, 100) }));
            var rows = new WatchlistSymbolListViewModel(current, symbolRepository, dialogs, Substitute.For<IFactory<ISymbol, SymbolOverviewViewModel>>(), navigation,
                                                        new SymbolDailyStatisticsRepository(quotes, bars), cloud);
            // The first row is EURUSD.
            IWatchlistSymbolViewModelBase eurusd = rows.Items.First();
            // The ask is set 0.00008 above the bid, giving 1.08120 and 1.08128 at five digits.
            SetQuotes(quotes, 1.0812m);

            Assert.Equal("1.08120", eurusd.Bid.Value.GetFormattedPrice());
            Assert.Equal("1.08128", eurusd.Ask.Value.GetFormattedPrice());
            // Measured from the bar's first price of 1.08, the bid of 1.0812 is 0.0012 away. The
            // row shows this as 12 pips and as 0.11 percent (0.0012 / 1.08 is about 0.111%).
            Assert.Equal(12.0m, eurusd.PriceDeviationInPips);
            Assert.Equal(0.11m, eurusd.PriceDeviationInPercentage);
            Assert.Equal("1.09000", eurusd.High);

            // A bid of 1.0925 is 0.0125 above 1.08, or 125 pips. It is also above the bar's high
            // of 1.09, so the high follows the bid, while the low stays at 1.07.
            SetQuotes(quotes, 1.0925m);
            Assert.Equal(125.0m, eurusd.PriceDeviationInPips);
            Assert.Equal("1.09250", eurusd.High);
            Assert.Equal("1.07000", eurusd.Low);

            // Removing the row takes the symbol out of the current list, leaving only USDJPY.
            eurusd.RemoveFromWatchlistCommand.Execute();
            Assert.Equal("USDJPY", rows.Items.Single().SymbolName);
        }

        [Fact]
        public void ARenameRefusesAnEmptyNameAndTheNameOfAnotherListAndRenamesTheList()
        {
            (CloudWatchlistRepository cloud, AllWatchlistRepository watchlists) = CreateRepositories(Substitute.For<IAllWatchlistSymbolRepository>());
            var dialogs = Substitute.For<IDialogService>();
            InputDialogOptions asked = null;
            // The first dialog answers "Majors" when creating the list, and the second answers
            // "Crosses" when renaming it.
            dialogs.ShowTextInputDialogAsync(Arg.Do<InputDialogOptions>(o => asked = o))
                .Returns(Task.FromResult(DialogResult.Success("Majors")), Task.FromResult(DialogResult.Success("Crosses")));
            var header = new WatchlistHeaderViewModel(watchlists, new CurrentWatchlistService(watchlists), cloud, dialogs, NavigationSubstitute.Create(),
                                                      Substitute.For<IBuildConfiguration>(), Substitute.For<IAnalyticService>());
            header.CreateWatchlistCommand.Execute();
            IWatchlistViewModel majors = header.Watchlists.Single(w => w.Name == "Majors");

            majors.EditWatchlistCommand.Execute();

            Assert.Equal("Rename watchlist", asked.Title);
            // Renaming uses the same rules as creating a list.
            Assert.NotNull(asked.Validator.GetErrorMessage(" "));
            Assert.NotNull(asked.Validator.GetErrorMessage("popular markets"));
            // "Crosses" is free, so the validator returns null.
            Assert.Null(asked.Validator.GetErrorMessage("Crosses"));
            Assert.Equal("Crosses", majors.Name);
        }

        /// <summary>
        /// Builds real cloud and combined watchlist repositories over a cloud service that holds no
        /// lists and no order, and accepts every create. The combined repository also holds the
        /// popular-markets list drawn from the given symbols, and a cache.
        /// </summary>
        private static (CloudWatchlistRepository, AllWatchlistRepository) CreateRepositories(IAllWatchlistSymbolRepository symbolRepository)
        {
            var storage = Substitute.For<ICloudWatchlistService>();
            storage.GetAllWatchLists(Arg.Any<string>()).Returns(Completed(new ServerResult<IList<CIdCloudWatchlist>>(new List<CIdCloudWatchlist>())));
            storage.GetAllWatchListsOrder(Arg.Any<string>()).Returns(Completed(new ServerResult<IList<CIdCloudWatchlistOrder>>(new List<CIdCloudWatchlistOrder>())));
            // Every created list gets the same object version back.
            storage.CreateWatchList(Arg.Any<CIdCloudWatchlist>()).Returns(Completed(new ServerResult<CIdCloudObjectVersion>(new CIdCloudObjectVersion(1, 1))));
            var session = Substitute.For<ICIdMainConnectionManager>();
            // The session reports ready, so the cloud repository is not held back waiting for a
            // connection.
            session.IsReady.Returns(true);
            var cloud = new CloudWatchlistRepository(storage, session, Substitute.For<IBuildConfiguration>());
            return (cloud, new AllWatchlistRepository(cloud, new PopularMarketsWatchlistRepository(symbolRepository), new CachedWatchlistModel(new WatchlistSymbolsRootMemento())));
        }

        /// <summary>
        /// Stubs EURUSD with the given bid and an ask 0.00008 above it, both five-digit quotes, and
        /// then raises QuotesChanged so that the rows re-read them.
        /// </summary>
        private static void SetQuotes(ISymbolQuoteSource quotes, decimal bid)
        {
            var digits = new DigitsInfo(5, 4);
            quotes.TryGetQuotes("EURUSD", out Arg.Any<Quote>(), out Arg.Any<Quote>()).Returns(call =>
            {
                call[1] = new Quote(bid, digits);
                call[2] = new Quote(bid + 0.00008m, digits);
                return true;
            });
            quotes.QuotesChanged += Raise.Event<Action<string>>("EURUSD");
        }

        /// <summary>
        /// Returns a promise that has already completed with the given result, so repository calls
        /// finish without a server.
        /// </summary>
        private static IPromise<T> Completed<T>(T result) where T : PromiseResult
        {
            var promise = new Promise<T>();
            promise.RaiseCompleted(result);
            return promise;
        }
    }
}
