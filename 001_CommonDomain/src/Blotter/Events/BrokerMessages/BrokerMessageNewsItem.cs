using System;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>
    /// A message of the broker in the feed; with an image it shows in the larger row.
    /// </summary>
    public class BrokerMessageNewsItem : BlotterItemBase, IBrokerMessageNewsItem
    {
        public BrokerMessageNewsItem(long id, DateTime utcItemTime, string title, string htmlDescription, string imageUrl)
            : base(id, string.IsNullOrEmpty(imageUrl) ? BlotterItemType.BrokerMessageNews : BlotterItemType.BrokerMessageNewsWithImage, utcItemTime, "BrokerMessage")
        {
            Title = title;
            HtmlDescription = htmlDescription;
            ImageUrl = imageUrl;
        }

        public string Title { get; }

        public string HtmlDescription { get; }

        public string ImageUrl { get; }
    }
}
