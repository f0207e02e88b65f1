using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>
    /// A message of the broker proposing an order on a symbol in a direction, in the feed.
    /// </summary>
    public class BrokerMessageCreateNewOrderItem : BrokerMessageNewsItem, IBrokerMessageCreateNewOrderItem
    {
        public BrokerMessageCreateNewOrderItem(long id, DateTime utcItemTime, string title, string htmlDescription, string imageUrl, string topic,
            ISymbol symbolModel, TradeSide tradeSide)
            : base(id, string.IsNullOrEmpty(imageUrl) ? BlotterItemType.BrokerMessageCreateNewOrder : BlotterItemType.BrokerMessageCreateNewOrderWithImage,
                utcItemTime, title, htmlDescription, imageUrl, topic)
        {
            SymbolModel = symbolModel;
            TradeSide = tradeSide;
        }

        public ISymbol SymbolModel { get; }

        public TradeSide TradeSide { get; }
    }
}
