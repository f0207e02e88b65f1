/*
 * Base of the blotter entry interfaces: kind, UTC time, analytics label and an optional id. Update
 * and Updated refresh an entry in place.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public interface IBlotterItem
    {
        long? DynamicAndNotUniqueId { get; }
        BlotterItemType ItemType { get; }
        DateTime UtcItemTime { get; }
        string AnalyticItemType { get; }

        event Action Updated;
        void Update(IBlotterItem newItem);
    }
}
