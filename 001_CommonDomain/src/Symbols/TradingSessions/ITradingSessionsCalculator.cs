/*
 * Declares queries on a symbol's trading sessions that answer for the current server time, so
 * callers pass only the symbol and, for interval questions, the interval. It extends
 * IReadyStatusProviderExtended, so callers can check readiness before asking.
 * ITradingSessionsService asks the same kinds of questions for an explicit time.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// Session queries for the current server time; every member throws while not ready.
    /// </summary>
    public interface ITradingSessionsCalculator : IReadyStatusProviderExtended
    {
        bool IsMarketOpenNow(ISymbol symbol);

        bool IsCurrentTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval);

        bool IsNextOpenTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval);

        TimeSpan GetTimeTillNextSession(ISymbol symbol);

        TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol);

        DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol);

        IDateTimeWithTimeZoneInterval GetSymbolTradingIntervalDateTimes(ISymbol symbol, ISymbolTradingInterval interval);

        IEnumerable<ISymbolHoliday> GetHolidaysForTheNextDays(ISymbol symbol, int daysCount);
    }
}
