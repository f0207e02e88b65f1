/*
 * Declares session questions that take the server time as an argument, so callers can ask about
 * any moment, not only now.
 */
using System;
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
    public interface ITradingSessionsService
    {
        bool IsMarketOpen(ISymbol symbol, DateTimeWithTimeZone serverTime);

        bool IsCurrentTradingInterval(ISymbol symbol, DateTimeWithTimeZone serverTime, ISymbolTradingInterval interval);

        TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol, DateTimeWithTimeZone serverTime);

        /// <summary>
        /// Unlike the other members, this one takes the interval before the server time.
        /// </summary>
        bool IsNextTradingInterval(ISymbol symbol, ISymbolTradingInterval interval, DateTimeWithTimeZone serverTime);

        TimeSpan GetTimeTillNextOpenSession(ISymbol symbol, DateTimeWithTimeZone serverTime);

        DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol, DateTimeWithTimeZone serverTime);
    }
}
