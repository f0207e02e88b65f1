using System;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>
    /// A message of the broker in the feed, on a topic the filter can switch off; with an image it shows in the
    /// larger row.
    /// </summary>
    public class BrokerMessageNewsItem : BlotterItemBase, IBrokerMessageNewsItem
    {
        public BrokerMessageNewsItem(long id, DateTime utcItemTime, string title, string htmlDescription, string imageUrl, string topic)
            : this(id, string.IsNullOrEmpty(imageUrl) ? BlotterItemType.BrokerMessageNews : BlotterItemType.BrokerMessageNewsWithImage, utcItemTime, title,
                htmlDescription, imageUrl, topic)
        {
        }

        /// <summary>A message of a kind with its own row: one naming a symbol, one proposing an order.</summary>
        protected BrokerMessageNewsItem(long id, BlotterItemType itemType, DateTime utcItemTime, string title, string htmlDescription, string imageUrl,
            string topic)
            : base(id, itemType, utcItemTime, "BrokerMessage")
        {
            Title = title;
            HtmlDescription = htmlDescription;
            ImageUrl = imageUrl;
            Topic = topic;
        }

        public string Title { get; }

        public string HtmlDescription { get; }

        public string ImageUrl { get; }

        /// <summary>The key of its switch in the filter's broker messages; null when it has none.</summary>
        public string Topic { get; }
    }
}
