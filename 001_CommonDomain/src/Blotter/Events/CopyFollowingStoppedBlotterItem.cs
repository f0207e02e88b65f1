using System;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// The user's copying of a strategy stopped in the feed.
    /// </summary>
    public class CopyFollowingStoppedBlotterItem : BlotterItemBase, ICopyFollowingStoppedBlotterItem
    {
        public CopyFollowingStoppedBlotterItem(long id, DateTime utcItemTime, ICopyInvestmentEventInfo eventInfo)
            : base(id, BlotterItemType.CopyFollowingStopped, utcItemTime, "CopyFollowingStopped")
        {
            EventInfo = eventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
