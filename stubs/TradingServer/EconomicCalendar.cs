// Stand-in for the broker's economic calendar: the releases of the recurring events it keeps (country, currency, weekday and UTC time), dated over the weeks around today.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class EconomicCalendar
    {
        private const int DaysBack = 14;
        private const int DaysAhead = 28;

        /// <summary>
        /// Each event is released on a weekday, every week (week 0) or in the given week of the month.
        /// </summary>
        private readonly Release[] _releases =
        {
            new Release("Initial Jobless Claims", "US", "USD", 2, DayOfWeek.Thursday, 0, 12, 30),
            new Release("Crude Oil Inventories", "US", "USD", 1, DayOfWeek.Wednesday, 0, 14, 30),
            new Release("Non-Farm Payrolls", "US", "USD", 3, DayOfWeek.Friday, 1, 12, 30),
            new Release("CPI m/m", "US", "USD", 3, DayOfWeek.Wednesday, 2, 12, 30),
            new Release("FOMC Statement", "US", "USD", 3, DayOfWeek.Wednesday, 3, 18, 0),
            new Release("German ZEW Economic Sentiment", "DE", "EUR", 2, DayOfWeek.Tuesday, 3, 9, 0),
            new Release("ECB Main Refinancing Rate", "EU", "EUR", 3, DayOfWeek.Thursday, 2, 12, 15),
            new Release("CPI Flash Estimate y/y", "EU", "EUR", 2, DayOfWeek.Tuesday, 1, 9, 0),
            new Release("BoE Official Bank Rate", "GB", "GBP", 3, DayOfWeek.Thursday, 1, 11, 0),
            new Release("CPI y/y", "GB", "GBP", 3, DayOfWeek.Wednesday, 3, 6, 0),
            new Release("BoJ Policy Rate", "JP", "JPY", 3, DayOfWeek.Tuesday, 4, 3, 0),
            new Release("Tankan Manufacturing Index", "JP", "JPY", 2, DayOfWeek.Monday, 1, 23, 50),
            new Release("RBA Cash Rate", "AU", "AUD", 3, DayOfWeek.Tuesday, 1, 3, 30),
            new Release("Employment Change", "AU", "AUD", 2, DayOfWeek.Thursday, 3, 0, 30),
            new Release("SNB Policy Rate", "CH", "CHF", 3, DayOfWeek.Thursday, 3, 7, 30),
            new Release("BoC Overnight Rate", "CA", "CAD", 3, DayOfWeek.Wednesday, 2, 13, 45),
            new Release("Employment Change", "CA", "CAD", 3, DayOfWeek.Friday, 1, 12, 30)
        };

        /// <summary>
        /// The releases from two weeks before today to four weeks after it, in time order.
        /// </summary>
        public JsonObject GetEvents()
        {
            DateTime today = DateTime.UtcNow.Date;
            var events = new List<(DateTime Time, Release Release)>();
            for (DateTime day = today.AddDays(-DaysBack); day <= today.AddDays(DaysAhead); day = day.AddDays(1))
            {
                events.AddRange(_releases.Where(r => r.FallsOn(day)).Select(r => (day.Add(r.TimeOfDay), r)));
            }

            return new JsonObject
            {
                ["events"] = new JsonArray(events.OrderBy(e => e.Time).Select(e => (JsonNode)new JsonObject
                {
                    ["title"] = e.Release.Title,
                    ["country"] = e.Release.Country,
                    ["currency"] = e.Release.Currency,
                    ["importance"] = e.Release.Importance,
                    ["time"] = new DateTimeOffset(e.Time).ToUnixTimeMilliseconds()
                }).ToArray())
            };
        }

        private sealed class Release
        {
            private readonly DayOfWeek _dayOfWeek;
            private readonly int _weekOfMonth;

            public Release(string title, string country, string currency, int importance, DayOfWeek dayOfWeek, int weekOfMonth, int hour, int minute)
            {
                Title = title;
                Country = country;
                Currency = currency;
                Importance = importance;
                _dayOfWeek = dayOfWeek;
                _weekOfMonth = weekOfMonth;
                TimeOfDay = new TimeSpan(hour, minute, 0);
            }

            public string Title { get; }
            public string Country { get; }
            public string Currency { get; }
            public int Importance { get; }
            public TimeSpan TimeOfDay { get; }

            public bool FallsOn(DateTime day)
            {
                return day.DayOfWeek == _dayOfWeek && (_weekOfMonth == 0 || (day.Day - 1) / 7 + 1 == _weekOfMonth);
            }
        }
    }
}
