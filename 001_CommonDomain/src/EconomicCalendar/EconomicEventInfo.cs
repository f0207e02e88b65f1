using System;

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
    }
}
