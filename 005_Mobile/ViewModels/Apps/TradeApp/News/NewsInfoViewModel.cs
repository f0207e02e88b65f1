/*
 * Turns one economic calendar event into the texts a timeline row shows. The event's time arrives
 * already converted to the user's zone, so nothing here converts it again.
 */
using System;
using System.Globalization;
using Common.Domain.EconomicCalendar;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public sealed class NewsInfoViewModel : ViewModelBase, INewsInfoViewModel
    {
        public NewsInfoViewModel(IEconomicEventInfo info, DateTime timeInUserZone)
        {
            Info = info;
            TimeInUserZone = timeInUserZone;
            Name = info.Title;
            FullName = info.Title;
            // Only the hours and minutes, on a 24-hour clock. The date comes from the day heading
            // placed above the row.
            Time = timeInUserZone.ToString("HH:mm", CultureInfo.CurrentCulture);
            CountryCode = info.Country;
            Currency = info.Currency;
            // An importance of zero or below leaves the description empty. For example, an
            // importance of 3 gives "Importance: 3".
            Description = info.Importance > 0 ? $"Importance: {info.Importance}" : string.Empty;
        }

        public IEconomicEventInfo Info { get; }

        public DateTime TimeInUserZone { get; }

        public string Name { get; }

        public string FullName { get; }

        public string Time { get; }

        public string CountryCode { get; }

        public string Currency { get; }

        public string Description { get; }
    }
}
