/*
 * Blotter entry with a title, image URL, summary and HTML body for news-style items.
 */
namespace Common.Domain.Blotter.Events.FxStreetNews
{
    public interface IBlotterNewsItem : IBlotterItem
    {
        string Title { get; }
        string ImageUrl { get; }
        string Summary { get; }
        string HtmlDescription { get; }
    }
}
