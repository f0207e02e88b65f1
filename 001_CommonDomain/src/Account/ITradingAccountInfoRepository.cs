/*
 * Holds the current ITradingAccountInfo and reports readiness through Ready and NotReady.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
    public interface ITradingAccountInfoRepository : IReadyStatusProviderExtended
    {
        ITradingAccountInfo TradingAccountInfo { get; }
    }
}
