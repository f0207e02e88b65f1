/*
 * Fetches economic events over the copy-trading connection and keeps only those in the asked
 * currencies, ordered by time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar
{
    /// <summary>
    /// Asks the server for the calendar on each call, so the events are those of the moment.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IEconomicCalendarRepository))]
    public sealed class EconomicCalendarRepository : IEconomicCalendarRepository
    {
        private readonly CopyTradingConnection _connection;

        public EconomicCalendarRepository(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public async Task<IReadOnlyList<IEconomicEventInfo>> GetEventsAsync(IEnumerable<string> currencies, IPublicCancellationToken cancellationToken)
        {
            // Null entries are dropped and matching ignores case, so "usd" and "USD" ask for the
            // same events; repeated currencies collapse in the set.
            var wanted = new HashSet<string>(currencies.Where(c => c != null), StringComparer.OrdinalIgnoreCase);
            // No request is sent when the connection isn't ready or no currency is asked for; both
            // give an empty list.
            if (!_connection.IsReady || wanted.Count == 0)
            {
                return Array.Empty<IEconomicEventInfo>();
            }

            // A failed request also gives an empty list rather than an error, so callers can't
            // tell failure from no events.
            RequestResult<JsonElement> result = await _connection.SendAsync("GetEconomicEvents", null, cancellationToken);
            if (!result.Succeed)
            {
                return Array.Empty<IEconomicEventInfo>();
            }

            // Events are parsed only after their currency matches; sorting by Time puts the
            // earliest first.
            return result.Response.GetProperty("events").EnumerateArray()
                .Where(item => wanted.Contains(item.GetProperty("currency").GetString()))
                .Select(item => (IEconomicEventInfo)EconomicEventInfo.Read(item))
                .OrderBy(e => e.Time)
                .ToArray();
        }
    }
}
