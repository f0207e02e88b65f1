using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
    public interface ICurrentTradingSessionService
    {
        /// <summary>
        /// The session running at the given time, or null when the market is closed then.
        /// </summary>
        TradingSessionInfo? TryToGetCurrentTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone serverTime);
    }
}
