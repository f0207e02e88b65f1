using System;

namespace Common.Domain.Blotter.Events.FxStreetNews
{
    /// <summary>
    /// A market news item in the feed; with an image it shows in the larger row.
    /// </summary>
    public class BlotterNewsItem : BlotterItemBase, IBlotterNewsItem
    {
        public BlotterNewsItem(long id, DateTime utcItemTime, string title, string summary, string htmlDescription, string imageUrl)
            : base(id, string.IsNullOrEmpty(imageUrl) ? BlotterItemType.FinancialNews : BlotterItemType.FinancialNewsWithImage, utcItemTime, "FinancialNews")
        {
            Title = title;
            Summary = summary;
            HtmlDescription = htmlDescription;
            ImageUrl = imageUrl;
        }

        public string Title { get; }

        public string ImageUrl { get; }

        public string Summary { get; }

        public string HtmlDescription { get; }
    }
}
