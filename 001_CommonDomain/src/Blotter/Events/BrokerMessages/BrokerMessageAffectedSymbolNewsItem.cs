/*
 * Broker news item that carries one symbol, with an item type that depends on whether an image is
 * given.
 */
using System;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>
    /// A message of the broker about a symbol, in the feed.
    /// </summary>
    public class BrokerMessageAffectedSymbolNewsItem : BrokerMessageNewsItem, IBrokerMessageAffectedSymbolNewsItem
    {
        /// <summary>
        /// A null or empty image URL gives BrokerMessageOpenAffectedSymbols and any other value
        /// gives BrokerMessageOpenAffectedSymbolsWithImage; the URL itself reaches the base
        /// unchanged in both cases.
        /// </summary>
        public BrokerMessageAffectedSymbolNewsItem(long id, DateTime utcItemTime, string title, string htmlDescription, string imageUrl, string topic,
            string symbol)
            : base(id, string.IsNullOrEmpty(imageUrl) ? BlotterItemType.BrokerMessageOpenAffectedSymbols : BlotterItemType.BrokerMessageOpenAffectedSymbolsWithImage,
                utcItemTime, title, htmlDescription, imageUrl, topic)
        {
            Symbol = symbol;
        }

        public string Symbol { get; }
    }
}
