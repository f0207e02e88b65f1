/*
 * Read-only view of one event; Time is what the repository sorts by.
 */
using System;

namespace Common.Domain.EconomicCalendar
{
    /// <summary>
    /// An economic calendar event.
    /// </summary>
    public interface IEconomicEventInfo
    {
        string Title { get; }

        string Country { get; }

        string Currency { get; }

        int Importance { get; }

        DateTime Time { get; }
    }
}
