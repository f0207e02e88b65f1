/*
 * Blotter entry wrapping one IEconomicEventInfo calendar event.
 */
using Common.Domain.EconomicCalendar;

namespace Common.Domain.Blotter.Events
{
    public interface IEconomicCalendarBlotterItem : IBlotterItem
    {
        IEconomicEventInfo EventInfo { get; }
    }
}
