/*
 * Tests the trading-session service, the holiday extensions and the calculator against one fixed
 * week in UTC. Symbol builds a substitute symbol whose five weekly intervals and optional holidays
 * feed the service made by Service, and each test queries that service with times built by At. The
 * last test wraps the same service in a calculator whose clock comes from a substitute time
 * service, so readiness and "now" come only from that substitute.
 */
using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class TradingSessionsTests
    {
        private const int Day = 86400;
        private const int Hour = 3600;

        // Monday 14 December 2026 in UTC; sessions run 09:00-17:00 Monday to Friday.
        private static DateTimeWithTimeZone At(int day, int hour, int minute = 0, int second = 0) =>
            new DateTimeWithTimeZone(new DateTime(2026, 12, day, hour, minute, second, DateTimeKind.Utc), TimeZoneInfo.Utc);

        private static ISymbol Symbol(params ISymbolHoliday[] holidays)
        {
            var symbol = Substitute.For<ISymbol>();
            symbol.ScheduleTimeZone.Returns(TimeZoneInfo.Utc);
            // Offsets are in seconds and d runs from 1 to 5, so d=1 gives 86400+32400=118800 to
            // 86400+61200=147600; the tests expect index 0 to be Monday 09:00-17:00, one Day after
            // the week's start.
            symbol.TradingIntervals.Returns(Enumerable.Range(1, 5)
                .Select(d => (ISymbolTradingInterval)new SymbolTradingInterval(d * Day + 9 * Hour, d * Day + 17 * Hour)).ToArray());
            symbol.Holidays.Returns(holidays);
            return symbol;
        }

        private static TradingSessionsService Service() =>
            new TradingSessionsService(new CurrentTradingSessionService(), new NextTradingSessionService());

        private sealed class Holiday : ISymbolHoliday
        {
            public Holiday(DateTimeWithTimeZone start, DateTimeWithTimeZone end, bool isRecurring)
            {
                StartTime = start;
                EndTime = end;
                IsRecurring = isRecurring;
            }

            public DateTimeWithTimeZone StartTime { get; }
            public DateTimeWithTimeZone EndTime { get; }
            public string Name => "Holiday";
            public string Description => null;
            public bool IsRecurring { get; }
        }

        [Fact]
        public void MarketIsOpenOnlyInsideAWeeklyInterval()
        {
            var service = Service();
            var symbol = Symbol();

            Assert.True(service.IsMarketOpen(symbol, At(14, 10)));
            Assert.False(service.IsMarketOpen(symbol, At(14, 18)));
            Assert.False(service.IsMarketOpen(symbol, At(13, 10)));
            Assert.True(service.IsCurrentTradingInterval(symbol, At(14, 10), symbol.TradingIntervals[0]));
        }

        [Fact]
        public void TimesTillClosingAndTillNextSession()
        {
            var service = Service();
            var symbol = Symbol();

            // The clock shows ten seconds before 17:00, yet 9 is expected, so closing is counted
            // one second before the interval end; the calculator test expects the same 7h minus 1s
            // at 10:00.
            Assert.Equal(TimeSpan.FromSeconds(9), service.GetTimeTillCurrentSessionClosing(symbol, At(14, 16, 59, 50)));
            Assert.Equal(TimeSpan.Zero, service.GetTimeTillCurrentSessionClosing(symbol, At(14, 18)));
            // From Monday 18:00 to Tuesday 09:00 is 15 hours.
            Assert.Equal(TimeSpan.FromHours(15), service.GetTimeTillNextOpenSession(symbol, At(14, 18)));
            Assert.Equal(At(15, 9), service.GetStartTimeOfNextSession(symbol, At(14, 10)));
            Assert.True(service.IsNextTradingInterval(symbol, symbol.TradingIntervals[1], At(14, 10)));
        }

        [Fact]
        public void HolidaysCloseTheMarketAndMoveTheNextSession()
        {
            // The holiday is dated 2020 but recurring, so it is expected to cover 15 December in
            // 2026 as well.
            var holiday = new Holiday(At(15, 0).MoveToYear(2020), At(15, 23, 59).MoveToYear(2020), true);
            var service = Service();
            var symbol = Symbol(holiday);

            Assert.False(service.IsMarketOpen(symbol, At(15, 10)));
            // Tuesday's session falls inside the holiday, so the next start skips to Wednesday
            // 09:00.
            Assert.Equal(At(16, 9), service.GetStartTimeOfNextSession(symbol, At(14, 18)));
        }

        [Fact]
        public void HolidayExtensionsResolveRecurringAndOneOffHolidays()
        {
            var recurring = new Holiday(At(15, 0).MoveToYear(2020), At(15, 23).MoveToYear(2020), true);
            var oneOff = new Holiday(At(15, 0).MoveToYear(2020), At(15, 23).MoveToYear(2020), false);
            // Runs from 31 December 12:00 across the year end into 2 January, so a recurring
            // holiday that wraps past the year must still match on the 31st.
            var newYear = new Holiday(At(31, 12), At(31, 12).AddDays(2), true);

            Assert.True(recurring.TakesPlaceAt(At(15, 10)));
            // A non-recurring holiday matches only its own year, 2020 here.
            Assert.False(oneOff.TakesPlaceAt(At(15, 10)));
            Assert.True(newYear.TakesPlaceAt(At(31, 18)));

            var holidays = new ISymbolHoliday[] { recurring };
            // The interval starts before the holiday, so its free part is cut off at the holiday's
            // start, midnight on the 15th.
            var free = holidays.TryToGetFreeFromHolidaysSubInterval(new DateTimeWithTimeZoneInterval(At(14, 9), At(16, 17)));
            Assert.Equal(At(14, 9), free.StartTime);
            Assert.Equal(At(15, 0), free.EndTime);
            // An interval lying wholly inside the holiday has no free part and gives null.
            Assert.Null(holidays.TryToGetFreeFromHolidaysSubInterval(new DateTimeWithTimeZoneInterval(At(15, 9), At(15, 17))));
            Assert.Single(holidays.GetHolidaysOnInterval(new DateTimeWithTimeZoneInterval(At(14, 0), At(16, 0))));
        }

        [Fact]
        public void CalculatorAsksTheServiceWithServerTimeAndThrowsWhileNotReady()
        {
            var timeService = Substitute.For<IUserTimeService>();
            timeService.GetServerNowInTimeZone(TimeZoneInfo.Utc).Returns(At(14, 10));
            var notReady = new TradingSessionsCalculator(timeService, Service());
            // IsReady was never set, so the substitute returns false and the query throws.
            Assert.Throws<InvalidOperationException>(() => notReady.IsMarketOpenNow(Symbol()));

            timeService.IsReady.Returns(true);
            var calculator = new TradingSessionsCalculator(timeService, Service());
            Assert.True(calculator.IsReady);
            Assert.True(calculator.IsMarketOpenNow(Symbol()));
            Assert.Equal(TimeSpan.FromHours(7) - TimeSpan.FromSeconds(1), calculator.GetTimeTillCurrentSessionClosing(Symbol()));
            // Interval 0 resolves to concrete times in the week of the server time, starting
            // Monday 09:00.
            Assert.Equal(At(14, 9), calculator.GetSymbolTradingIntervalDateTimes(Symbol(), Symbol().TradingIntervals[0]).StartTime);
        }
    }
}
