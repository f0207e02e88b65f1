using System;
using System.Collections.Generic;

namespace Common.Domain.Trading
{
    /// <summary>
    /// The current linked account's positions, pending orders and closing deals, and the trading operations on them.
    /// </summary>
    public interface ITradingService
    {
        /// <summary>
        /// Raised after positions, orders or deals changed.
        /// </summary>
        event Action Changed;

        /// <summary>
        /// Raised for each event of every trading account of the user: orders filled, placed, cancelled, expired or
        /// rejected, positions closed or modified (on their quotes too: stop losses, take profits, pending fills).
        /// </summary>
        event Action<TradeEvent> Traded;

        /// <summary>
        /// Every event so far of all the user's trading accounts, oldest first.
        /// </summary>
        IReadOnlyList<TradeEvent> Events { get; }

        IReadOnlyList<TradePosition> Positions { get; }

        IReadOnlyList<TradeOrder> Orders { get; }

        IReadOnlyList<TradeDeal> Deals { get; }

        /// <summary>
        /// The open P&amp;L of the current account's position at the quotes, in the account's deposit currency (as its balance
        /// counts it); null without an account, a price or a rate that converts it.
        /// </summary>
        decimal? Profit(TradePosition position);

        /// <summary>
        /// Fills a market order at the current price, opening a position (on a netting account changing the symbol's
        /// one position), or places a pending order; the error text when the order cannot be taken. A market order with a
        /// price and a range (in pips) fills only within that range of the price.
        /// </summary>
        string Send(TradeOrder order);

        /// <summary>
        /// Closes the volume of the position (all of it when null) at the current price; the error text when it cannot.
        /// </summary>
        string ClosePosition(long positionId, decimal? volume = null);

        /// <summary>
        /// Closes the position and opens one of the same volume on the other side at the current price; the error text when it cannot.
        /// </summary>
        string ReversePosition(long positionId);

        void ModifyPosition(long positionId, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss);

        void ModifyOrder(long orderId, decimal volume, decimal? price, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss, DateTime? expiryUtc,
            decimal? limitRange = null);

        void CancelOrder(long orderId);
    }
}
