using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.Chart
{
    /// <summary>
    /// Stores information about historycal charts loading not finished caused by loading error or broker history cut
    /// </summary>
    public interface IHangingTrendbarRequestsInfoProvider : IReadyStatusProviderExtended
    {
        /// <summary>
        /// Passes the id of the symbol whose pending request state changed.
        /// </summary>
        event Action<long> StatusChanged;

        /// <summary>
        /// True while history loading for the symbol is unfinished after an error or history cut.
        /// </summary>
        bool HasHangingRequests(long symbolId);
    }
}
