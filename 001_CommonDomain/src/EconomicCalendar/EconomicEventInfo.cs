/*
 * Immutable event record, filled either by the constructor or by Read from one item of the
 * server's JSON.
 */
using System;
using System.Text.Json;

namespace Common.Domain.EconomicCalendar
{
    public sealed class EconomicEventInfo : IEconomicEventInfo
    {
        public EconomicEventInfo(string title, string country, string currency, int importance, DateTime time)
        {
            Title = title;
            Country = country;
            Currency = currency;
            Importance = importance;
            Time = time;
        }

        public string Title { get; }

        public string Country { get; }

        public string Currency { get; }

        public int Importance { get; }

        public DateTime Time { get; }

        /// <summary>The event as the server writes it.</summary>
        public static EconomicEventInfo Read(JsonElement item)
        {
            // Every field must be present, since GetProperty throws on a missing one; time is Unix
            // milliseconds turned into a UTC DateTime, so 1500 becomes 1.5 seconds after the Unix
            // epoch.
            return new EconomicEventInfo(
                item.GetProperty("title").GetString(),
                item.GetProperty("country").GetString(),
                item.GetProperty("currency").GetString(),
                item.GetProperty("importance").GetInt32(),
                DateTimeOffset.FromUnixTimeMilliseconds(item.GetProperty("time").GetInt64()).UtcDateTime);
        }
    }
}
