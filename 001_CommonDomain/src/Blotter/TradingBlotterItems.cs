/*
 * Turns the trading service's event list into feed items on demand: Items walks every event, skips
 * kinds outside Shown, and builds or reuses a cached item for each one. The event's 1-based
 * position in the list serves as a fallback id for items without one of their own. The Traded
 * handler only raises Added and builds nothing, so listeners must read Items again to get the new
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Deals;
using Common.Domain.Trading;
using Core.Container.Attributes;

namespace Common.Domain.Blotter
{
    /// <summary>
    /// The user's trading as feed events, made from the trading service's events of all the user's accounts: a market
    /// order filled, a pending order filled (with its order), a position closed (why, from its deal) or changed (part of
    /// it closed, reversed, stopped out), an order refused. Orders placed, cancelled or expired have no card. Each event is
    /// made into an item once.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(TradingBlotterItems))]
    public sealed class TradingBlotterItems
    {
        /// <summary>
        /// Only these kinds produce items; any other kind yields null in Items and is then filtered
        /// out.
        /// </summary>
        private static readonly TradeEventKind[] Shown =
        {
            TradeEventKind.MarketOrderFilled, TradeEventKind.PendingOrderFilled, TradeEventKind.PositionClosed, TradeEventKind.PositionModified,
            TradeEventKind.OrderRejected
        };

        private readonly ITradingService _trading;
        /// <summary>
        /// Cache of built items keyed by event, so repeated reads of Items return the same objects;
        /// the code here only ever adds entries.
        /// </summary>
        private readonly Dictionary<TradeEvent, IBlotterItem> _items = new Dictionary<TradeEvent, IBlotterItem>();

        public TradingBlotterItems(ITradingService trading)
        {
            _trading = trading;
            _trading.Traded += OnTraded;
        }

        /// <summary>Raised when trading made events the feed has not had yet.</summary>
        public event Action Added;

        public IReadOnlyList<IBlotterItem> Items
        {
            get
            {
                // The lock stops concurrent reads of Items from building or inserting into the
                // cache at the same time.
                lock (_items)
                {
                    // The index counts all events, shown or not; with events placed, filled and
                    // rejected, the rejected one gets number 3.
                    return _trading.Events.Select((tradeEvent, index) => Shown.Contains(tradeEvent.Kind) ? Item(tradeEvent, index + 1) : null)
                        .Where(item => item != null).ToList();
                }
            }
        }

        private void OnTraded(TradeEvent tradeEvent)
        {
            // Events of other kinds raise nothing.
            if (Shown.Contains(tradeEvent.Kind))
            {
                Added?.Invoke();
            }
        }

        private IBlotterItem Item(TradeEvent tradeEvent, long number)
        {
            // The number is used only when an event is first built; later reads reuse the cached
            // item even if the event's position in the list has since changed.
            if (!_items.TryGetValue(tradeEvent, out IBlotterItem item))
            {
                _items[tradeEvent] = item = Create(tradeEvent, number);
            }

            return item;
        }

        /// <summary>
        /// Chooses the item type from the event kind and copies fields from the order, position or
        /// deal; which of these must be non-null depends on the kind.
        /// </summary>
        private static IBlotterItem Create(TradeEvent e, long number)
        {
            TradeOrder order = e.Order;
            TradePosition position = e.Position;
            switch (e.Kind)
            {
                case TradeEventKind.MarketOrderFilled:
                    return new MarketOrderFilledBlotterItem(position.Id, e.TimeUtc, position.Symbol.Name, position.TradeSide, e.Volume,
                        position.Symbol.BaseAsset.Name, (double)position.EntryPrice, (double?)order.TakeProfit, (double?)order.StopLoss, e.Account);
                case TradeEventKind.PendingOrderFilled:
                    // The price shown is the order's price, or the position's entry price when the
                    // order has none.
                    return new PendingOrderFilledBlotterItem(position.Id, order.Id, e.TimeUtc, position.Symbol.Name, position.TradeSide, order.OrderType,
                        e.Volume, position.Symbol.BaseAsset.Name, (double)(order.Price ?? position.EntryPrice), (double?)order.TakeProfit,
                        (double?)order.StopLoss, e.Account);
                case TradeEventKind.PositionClosed:
                    // Closing data comes from the deal; the position may be null here, and then
                    // take profit and stop loss are null.
                    TradeDeal deal = e.Deal;
                    return new PositionClosedBlotterItem(deal.Id, e.TimeUtc, deal.CloseReason, DealType.Close, deal.PositionId, deal.Symbol.Name,
                        deal.TradeSide, deal.Volume, deal.Symbol.BaseAsset.Name, (double)deal.ClosePrice, deal.NetProfit, (double?)position?.TakeProfit,
                        (double?)position?.StopLoss, e.Account);
                case TradeEventKind.PositionModified:
                    // Uses the deal id when the event has a deal and the list number otherwise;
                    // ModifiedType must have a value for this kind, or reading Value throws.
                    return new PositionModifiedBlotterItem(e.Deal?.Id ?? number, e.TimeUtc, e.ModifiedType.Value, position.Id,
                        position.Symbol.Name, position.TradeSide, e.Volume, position.Symbol.BaseAsset.Name, (double?)position.TakeProfit,
                        (double?)position.StopLoss, e.Account);
                // Only OrderRejected is left in Shown to reach here, and a null order price
                // becomes 0.
                default:
                    return new OrderRejectedBlotterItem(number, e.TimeUtc, order.Id, order.Symbol.Name, order.TradeSide, order.OrderType, order.Volume,
                        order.Symbol.BaseAsset.Name, order.Price ?? 0m, (double?)order.TakeProfit, (double?)order.StopLoss, e.RejectReason, e.Account);
            }
        }
    }
}
