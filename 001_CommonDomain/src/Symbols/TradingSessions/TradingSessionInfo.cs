/*
 * Pairs a symbol's weekly trading window with the concrete date-time limits of that session; used
 * as a nullable value where no session may exist.
 */
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
    public readonly struct TradingSessionInfo
    {
        public TradingSessionInfo(ISymbolTradingInterval tradingInterval,
            IDateTimeWithTimeZoneInterval tradingTimeLimitsInterval)
        {
            TradingInterval = tradingInterval;
            TradingTimeLimitsInterval = tradingTimeLimitsInterval;
        }

        public ISymbolTradingInterval TradingInterval { get; }
        public IDateTimeWithTimeZoneInterval TradingTimeLimitsInterval { get; }
    }
}
