using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar
{
    /// <summary>
    /// The events of the broker's economic calendar.
    /// </summary>
    public interface IEconomicCalendarRepository
    {
        /// <summary>
        /// The events that touch any of the currencies, in time order; empty when the server cannot be asked or refuses.
        /// </summary>
        Task<IReadOnlyList<IEconomicEventInfo>> GetEventsAsync(IEnumerable<string> currencies, IPublicCancellationToken cancellationToken);
    }
}
