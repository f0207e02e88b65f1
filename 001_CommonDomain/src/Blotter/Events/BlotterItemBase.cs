/*
 * Common base for blotter entries. It holds the identifier, item type, UTC time and analytic type
 * given at construction, and lets a later item overwrite the identifier and time through Update,
 * which then notifies Updated subscribers. One static logger, shared by every subclass, records a
 * warning when the identifier is set to 0.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Blotter.Events
{
    public abstract class BlotterItemBase : IBlotterItem
    {
        protected BlotterItemBase(
            long? dynamicAndNotUniqueId,
            BlotterItemType itemType,
            DateTime utcItemTime,
            string analyticItemType)
        {
            DynamicAndNotUniqueId = dynamicAndNotUniqueId;
            ItemType = itemType;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
        }

        public long? DynamicAndNotUniqueId
        {
            get => _dynamicAndNotUniqueId;
            private set
            {
                // A null identifier compares unequal to 0, so only an explicit 0 warns. The value
                // is stored either way, and GetType names the concrete subclass in the message.
                if (value == 0)
                {
                    _logger.Warn(
                        $"Value can not be 0 for {GetType()}" +
                        ". Possibly, check for ProtoBlotterItem.ItemIdSpecified is missed in translator.");
                }
                
                _dynamicAndNotUniqueId = value;
            }
        }

        public BlotterItemType ItemType { get; }

        public DateTime UtcItemTime { get; private set; }
        public string AnalyticItemType { get; }
        public event Action? Updated;

        /// <summary>
        /// Copies only the identifier and time from newItem, so item type and analytic type stay as
        /// constructed. The event is raised after both assignments so handlers read the new values.
        /// </summary>
        public virtual void Update(IBlotterItem newItem)
        {
            DynamicAndNotUniqueId = newItem.DynamicAndNotUniqueId;
            UtcItemTime = newItem.UtcItemTime;
            Updated.Raise();
        }

        private long? _dynamicAndNotUniqueId;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BlotterItemBase");
    }
}
