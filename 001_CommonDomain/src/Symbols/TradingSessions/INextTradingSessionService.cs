using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
    public interface INextTradingSessionService
    {
        /// <summary>
        /// The first session starting after the given time, or null when none is found.
        /// </summary>
        TradingSessionInfo? GetNextTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone fromTime);
    }
}
