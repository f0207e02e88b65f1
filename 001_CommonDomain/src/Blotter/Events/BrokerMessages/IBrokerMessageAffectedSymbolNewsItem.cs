/*
 * Extends the broker-message news item with the name of one symbol.
 */
namespace Common.Domain.Blotter.Events.BrokerMessages
{
    public interface IBrokerMessageAffectedSymbolNewsItem : IBrokerMessageNewsItem
    {
        string Symbol { get; }
    }
}
