/*
 * Checks chart period services and the chart source. Favorite periods are persisted in a unique
 * temporary settings folder. The initial start date is worked out per period type and a switch to
 * Heikin-Ashi is detected. The last trend bar is driven by bid quotes. Stubbed clocks fix the
 * current time, so every expected date is derived from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Chart;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.TrendBars;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class ChartPeriodsTests
    {
        [Fact]
        public void FavoritePeriodsAreHeldOnceAndKept()
        {
            // A fresh folder per run keeps test runs from sharing saved favorites. It is deleted
            // after the reload and before the assert.
            var folder = Path.Combine(Path.GetTempPath(), "miriNexTests", Guid.NewGuid().ToString());
            var paths = Substitute.For<IApplicationSettingsFolderPathService>();
            paths.GetSettingsDirectory().Returns(folder);
            var context = Substitute.For<IComponentContext>();
            // The stub writes the path service into the out argument, c[0], and reports success.
            context.TryResolve(out Arg.Any<IApplicationSettingsFolderPathService>()).Returns(c => { c[0] = paths; return true; });

            var favorites = new FavoriteChartFramePeriodPersistenceService(context);
            favorites.AddFavorite(new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15));
            // Adding the same period twice must keep a single entry. The tick period is added and
            // then removed.
            favorites.AddFavorite(new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15));
            favorites.AddFavorite(new ChartFramePeriod(ChartFramePeriodType.TickFrame, 100));
            favorites.RemoveFavorite(new ChartFramePeriod(ChartFramePeriodType.TickFrame, 100));

            // A new instance reads what the first one saved, so only the 15-unit time frame may
            // remain.
            var reloaded = new FavoriteChartFramePeriodPersistenceService(context);
            Directory.Delete(folder, true);
            Assert.Equal(new[] { new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15) }, reloaded.Items);
        }

        [Fact]
        public void InitialRangeAndHeikinAshiSwitch()
        {
            var clock = Substitute.For<ILocalTimeService>();
            clock.UtcNow.Returns(new DateTime(2026, 12, 14, 12, 0, 0, DateTimeKind.Utc));
            var periods = new TimeFramePeriodsService(clock);

            // A 15-minute time frame starts 200 bars back: 15 × 200 = 3000 minutes before now. A
            // tick frame starts one day back.
            Assert.Equal(clock.UtcNow.AddMinutes(-15 * 200), periods.GetInitialStartDateFor(new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15)));
            Assert.Equal(clock.UtcNow.AddDays(-1), periods.GetInitialStartDateFor(new ChartFramePeriod(ChartFramePeriodType.TickFrame, 100)));

            var heikinAshi = new IsChartFramePeriodChangedToHeikinAshiService();
            var h1 = new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 60);
            var heikinAshiH1 = new ChartFramePeriod(ChartFramePeriodType.HeikinAshiFrame, 60);
            Assert.True(heikinAshi.IsChartFramePeriodChangedToHeikinAshi(h1, heikinAshiH1));
            // Only a change from a plain time frame to a Heikin-Ashi frame of the same length
            // counts. Setting the same Heikin-Ashi frame again does not.
            Assert.False(heikinAshi.IsChartFramePeriodChangedToHeikinAshi(heikinAshiH1, heikinAshiH1));
        }

        [Fact]
        public void TheLastBarFollowsTheBidUntilItsPeriodEndsAndANewBarOpens()
        {
            var open = new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc);
            var clock = Substitute.For<ILocalTimeService>();
            // Now is 30 minutes into the 60-minute bar that opened at open.
            clock.UtcNow.Returns(open.AddMinutes(30));
            var bars = Substitute.For<ITrendBarSource>();
            bars.GetTrendBarsAsync("EURUSD", 60, Arg.Any<int>(), Arg.Any<IPublicCancellationToken>())
                .Returns(Task.FromResult<IReadOnlyList<TrendBar>>(new[] { new TrendBar(new DateTimeKey(open), 1.08, 1.09, 1.07, 1.085, 10) }));
            decimal bid = 1.095m;
            var quotes = Substitute.For<ISymbolQuoteSource>();
            // call[1] is the first out quote. It reads the captured bid on each call, so changing
            // bid later changes the quote.
            quotes.TryGetQuotes("EURUSD", out Arg.Any<Quote>(), out Arg.Any<Quote>()).Returns(call => { call[1] = new Quote(bid, default); return true; });
            var token = new ChartSourceRepository(bars, null, quotes, new TimeFramePeriodsService(clock), clock)
                .CreateToken("EURUSD", new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 60));
            // Sends a stub command to the token and records the bar items passed to its Handle
            // call.
            TrendBar[] Shown()
            {
                var command = Substitute.For<IChartSourceCommand>();
                TrendBar[] shown = null;
                command.When(c => c.Handle(Arg.Any<TrendBarsSourceData>())).Do(c => shown = c.Arg<TrendBarsSourceData>().Items.ToArray());
                token.InvokeCommand(command);
                return shown;
            }

            quotes.QuotesChanged += Raise.Event<Action<string>>("EURUSD");
            // A bid of 1.095 is above the 1.09 high, so both the high and the close move to 1.095
            // while the low stays 1.07.
            Assert.Equal((1.095, 1.07, 1.095), (Shown().Single().High, Shown().Single().Low, Shown().Single().Close));

            // Now is 61 minutes after open, past the 60-minute period. The next quote closes the
            // first bar at 1.095 and opens a new bar at open + 1 hour, with open and close at
            // 1.094.
            clock.UtcNow.Returns(open.AddMinutes(61));
            bid = 1.094m;
            quotes.QuotesChanged += Raise.Event<Action<string>>("EURUSD");
            Assert.Equal(1.095, Shown()[0].Close);
            Assert.Equal((open.AddHours(1), 1.094, 1.094), (Shown()[1].OpenTime.DateTime, Shown()[1].Open, Shown()[1].Close));
        }
    }
}
