using System;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;

namespace Common.Domain.Trading
{
    /// <summary>
    /// One thing that happened in a trading account: an order filled, placed, cancelled, expired or rejected, a
    /// position closed or modified (part of it closed, reversed, closed by a stop out).
    /// </summary>
    public sealed class TradeEvent
    {
        public TradeEvent(TradeEventKind kind, ICIdTraderAccount account, TradeOrder order, TradePosition position, TradeDeal deal,
            decimal volume, PositionModifiedType? modifiedType = null, string rejectReason = null)
        {
            Kind = kind;
            Account = account;
            TimeUtc = DateTime.UtcNow;
            Order = order;
            Position = position;
            Deal = deal;
            Volume = volume;
            ModifiedType = modifiedType;
            RejectReason = rejectReason;
        }

        public TradeEventKind Kind { get; }

        /// <summary>
        /// The trading account whose trading it is.
        /// </summary>
        public ICIdTraderAccount Account { get; }

        public DateTime TimeUtc { get; }

        /// <summary>
        /// The order filled, placed, cancelled, expired or rejected; null for a position's event.
        /// </summary>
        public TradeOrder Order { get; }

        /// <summary>
        /// The position opened, closed or modified (for a reverse, the one opened on the other side); null for an
        /// order that opened none.
        /// </summary>
        public TradePosition Position { get; }

        /// <summary>
        /// The deal of a close (its <see cref="TradeDeal.CloseReason"/> tells what closed it); null when nothing closed.
        /// </summary>
        public TradeDeal Deal { get; }

        /// <summary>
        /// For <see cref="TradeEventKind.PositionModified"/>: volume decreased (part closed), reversed or closed by a stop out.
        /// </summary>
        public PositionModifiedType? ModifiedType { get; }

        /// <summary>
        /// The volume the event is about: filled, placed, closed, reversed.
        /// </summary>
        public decimal Volume { get; }

        /// <summary>
        /// Why an order was rejected.
        /// </summary>
        public string RejectReason { get; }
    }
}
