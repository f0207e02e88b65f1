/*
 * Entry point for trading-session questions about a symbol at the current server time. Every
 * public method first requires the readiness supplied by the ReadyStatusWrapper base, which is
 * built over the time service, and throws InvalidOperationException otherwise. Each method takes
 * the server's current time in the symbol's schedule time zone and delegates to the trading
 * sessions service, except two. Trading interval dates are mapped from a Sunday-based week start,
 * and holidays are read from the symbol itself.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;

namespace Common.Domain.Symbols.TradingSessions
{
    [Export(typeof(ITradingSessionsCalculator))]
    public class TradingSessionsCalculator : ReadyStatusWrapper, ITradingSessionsCalculator
    {
        private readonly IUserTimeService _timeService;
        private readonly ITradingSessionsService _tradingSessionsService;

        public TradingSessionsCalculator(IUserTimeService timeService, ITradingSessionsService tradingSessionsService) :
            base(timeService)
        {
            _timeService = timeService;
            _tradingSessionsService = tradingSessionsService;
        }

        /// <summary>
        /// True when the symbol is always open or a current session contains the server time.
        /// </summary>
        public bool IsMarketOpenNow(ISymbol symbol)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            return _tradingSessionsService.IsMarketOpen(symbol, serverTime);
        }

        /// <summary>
        /// True only when the current session's weekly window is this very interval.
        /// </summary>
        public bool IsCurrentTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            return _tradingSessionsService.IsCurrentTradingInterval(symbol, serverTime, interval);
        }


        /// <summary>
        /// Compares the interval with the session after the current one, or after now when the
        /// market is closed.
        /// </summary>
        public bool IsNextOpenTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            return _tradingSessionsService.IsNextTradingInterval(symbol, interval, serverTime);
        }

        /// <summary>
        /// Zero when no next session is found.
        /// </summary>
        public TimeSpan GetTimeTillNextSession(ISymbol symbol)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            return _tradingSessionsService.GetTimeTillNextOpenSession(symbol, serverTime);
        }

        /// <summary>
        /// Zero when the market is closed; otherwise one second before the session's end time.
        /// </summary>
        public TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            return _tradingSessionsService.GetTimeTillCurrentSessionClosing(symbol, serverTime);
        }


        /// <summary>
        /// Falls back to the current server time when no next session is found.
        /// </summary>
        public DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            return _tradingSessionsService.GetStartTimeOfNextSession(symbol, serverTime);
        }

        /// <summary>
        /// Offsets the weekly window from this week's Sunday start. An interval from 90000 to 93600
        /// seconds maps to Monday 01:00 to 02:00, because 86400 seconds is one day.
        /// </summary>
        public IDateTimeWithTimeZoneInterval GetSymbolTradingIntervalDateTimes(ISymbol symbol,
            ISymbolTradingInterval interval)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            var startOfTheWeek = serverTime.GetStartOfTheWeek(DayOfWeek.Sunday);
            return interval.GetDateTimeInterval(startOfTheWeek);
        }


        /// <summary>
        /// Builds the window from now to daysCount days ahead and returns holidays whose occurrence
        /// in the start or end year intersects it.
        /// </summary>
        public IEnumerable<ISymbolHoliday> GetHolidaysForTheNextDays(ISymbol symbol, int daysCount)
        {
            if (!IsReady)
                throw new InvalidOperationException("TradingSessionsCalculator is not Ready");
            var serverTime = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
            var interval = new DateTimeWithTimeZoneInterval(serverTime, serverTime.AddDays(daysCount));
            return symbol.Holidays.GetHolidaysOnInterval(interval);
        }
    }
}
