/*
 * Answers session questions for a symbol at a given server time by combining the current-session
 * service with the next-session service. The next session is always searched from the end of the
 * current session when one is running, so it is never the session already in progress. Methods
 * that return a time fall back to zero or to the given time when no session is found. Only
 * IsMarketOpen honours the symbol's always-open flag.
 */
using System;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.TradingSessions
{
    [Export(typeof(ITradingSessionsService))]
    public class TradingSessionsService : ITradingSessionsService
    {
        private readonly ICurrentTradingSessionService _currentTradingSessionService;
        private readonly INextTradingSessionService _nextTradingSessionService;
        /// <summary>
        /// Subtracted from the time to closing, so the countdown reaches zero one second before the
        /// session's end time.
        /// </summary>
        private readonly TimeSpan _oneLastSecondLength = 1.Second();

        public TradingSessionsService(ICurrentTradingSessionService currentTradingSessionService,
            INextTradingSessionService nextTradingSessionService)
        {
            _currentTradingSessionService = currentTradingSessionService;
            _nextTradingSessionService = nextTradingSessionService;
        }

        public bool IsMarketOpen(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            if (symbol.MarketIsAlwaysOpen)
                return true;
            var tradingSessionInfo = _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);
            return tradingSessionInfo.HasValue;
        }

        public bool IsCurrentTradingInterval(ISymbol symbol, DateTimeWithTimeZone serverTime,
            ISymbolTradingInterval interval)
        {
            var tradingSessionInfo = _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);
            // For interface types == compares references, so the interval must be the same
            // instance the current-session service returns; no current session gives false.
            return tradingSessionInfo?.TradingInterval == interval;
        }

        public TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            var tradingSessionInfo = _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);
            var tradingTimeLimitsInterval = tradingSessionInfo?.TradingTimeLimitsInterval;
            if (tradingTimeLimitsInterval == null)
                return TimeSpan.Zero;

            // For example, a session ending at 17:00:00 with server time 16:59:30 gives 30
            // seconds, reported as 29.
            var timeToClose = tradingTimeLimitsInterval.EndTime - serverTime;
            return timeToClose - _oneLastSecondLength;
        }

        public bool IsNextTradingInterval(ISymbol symbol, ISymbolTradingInterval interval, DateTimeWithTimeZone serverTime)
        {
            var nextTradingSessionInfo = TryToGetNextTradingSessionInfo(symbol, serverTime);
            return nextTradingSessionInfo != null && interval.Equals(nextTradingSessionInfo.Value.TradingInterval);
        }

        public TimeSpan GetTimeTillNextOpenSession(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            var tradingSessionInfo = TryToGetNextTradingSessionInfo(symbol, serverTime);
            // The subtraction is lifted over the nullable session, so a missing next session
            // yields TimeSpan.Zero.
            return tradingSessionInfo?.TradingTimeLimitsInterval.StartTime - serverTime ?? TimeSpan.Zero;
        }


        public DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            var tradingSessionInfo = TryToGetNextTradingSessionInfo(symbol, serverTime);
            return tradingSessionInfo?.TradingTimeLimitsInterval.StartTime ?? serverTime;
        }

        private TradingSessionInfo? TryToGetNextTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            var currentTradingSessionInfo =
                _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);
            // While a session runs, searching from its end makes the next session the one after
            // it: at 10:00 inside a 09:00 to 17:00 session, the search starts at 17:00.
            var startOfNextSessionCalculationTime = currentTradingSessionInfo?.TradingTimeLimitsInterval.EndTime ??
                                                    serverTime;
            return _nextTradingSessionService.GetNextTradingSessionInfo(symbol, startOfNextSessionCalculationTime);
        }
    }
}
