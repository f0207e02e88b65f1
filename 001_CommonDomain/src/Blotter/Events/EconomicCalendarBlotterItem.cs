using System;
using Common.Domain.EconomicCalendar;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// A release of the economic calendar in the feed.
    /// </summary>
    public class EconomicCalendarBlotterItem : BlotterItemBase, IEconomicCalendarBlotterItem
    {
        public EconomicCalendarBlotterItem(long id, DateTime utcItemTime, IEconomicEventInfo eventInfo)
            : base(id, BlotterItemType.EconomicCalendar, utcItemTime, "EconomicCalendar")
        {
            EventInfo = eventInfo;
        }

        public IEconomicEventInfo EventInfo { get; }
    }
}
