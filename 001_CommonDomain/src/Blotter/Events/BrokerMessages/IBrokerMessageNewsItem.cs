namespace Common.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>
    /// A message from the broker in the feed.
    /// </summary>
    public interface IBrokerMessageNewsItem : IBlotterItem
    {
        string Title { get; }

        string HtmlDescription { get; }

        string ImageUrl { get; }
    }
}
