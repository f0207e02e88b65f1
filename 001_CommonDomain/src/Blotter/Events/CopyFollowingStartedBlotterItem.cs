using System;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// The user's copying of a strategy started in the feed.
    /// </summary>
    public class CopyFollowingStartedBlotterItem : BlotterItemBase, ICopyFollowingStartedBlotterItem
    {
        public CopyFollowingStartedBlotterItem(long id, DateTime utcItemTime, ICopyInvestmentEventInfo eventInfo)
            : base(id, BlotterItemType.CopyFollowingStarted, utcItemTime, "CopyFollowingStarted")
        {
            EventInfo = eventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
