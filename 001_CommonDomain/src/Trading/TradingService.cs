using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Container.Attributes;

namespace Common.Domain.Trading
{
    /// <summary>
    /// Keeps the account's trading in memory, priced by the symbols' quotes: market orders fill at once at the
    /// ask (buy) or bid (sell); pending orders fill when the price reaches them (limit orders at a better price,
    /// stop and stop limit orders at a worse one) or end at their expiry; positions close at their take profit
    /// or stop loss; each close leaves a deal.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ITradingService))]
    public sealed class TradingService : ITradingService
    {
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly object _sync = new object();
        private readonly List<TradePosition> _positions = new List<TradePosition>();
        private readonly List<TradeOrder> _orders = new List<TradeOrder>();
        private readonly List<TradeDeal> _deals = new List<TradeDeal>();
        private long _lastId;

        public TradingService(ISymbolQuoteSource quoteSource)
        {
            _quoteSource = quoteSource;
            _quoteSource.QuotesChanged += OnQuotesChanged;
        }

        public event Action Changed;

        public IReadOnlyList<TradePosition> Positions
        {
            get { lock (_sync) { return _positions.ToArray(); } }
        }

        public IReadOnlyList<TradeOrder> Orders
        {
            get { lock (_sync) { return _orders.ToArray(); } }
        }

        public IReadOnlyList<TradeDeal> Deals
        {
            get { lock (_sync) { return _deals.ToArray(); } }
        }

        public string Send(TradeOrder order)
        {
            if (order.Volume <= 0)
            {
                return "The order's volume must be above zero.";
            }

            if (order.OrderType == OrderType.Market)
            {
                if (!_quoteSource.TryGetQuotes(order.Symbol.Name, out Quote bid, out Quote ask))
                {
                    return $"There is no price of {order.Symbol.Name} yet.";
                }

                lock (_sync)
                {
                    Open(order, order.TradeSide == TradeSide.Buy ? ask.Price : bid.Price);
                }
            }
            else
            {
                if (!order.Price.HasValue)
                {
                    return "The order needs a price.";
                }

                lock (_sync)
                {
                    order.Id = ++_lastId;
                    order.OpenTimeUtc = DateTime.UtcNow;
                    _orders.Add(order);
                }
            }

            Changed?.Invoke();
            return null;
        }

        public string ClosePosition(long positionId, decimal? volume = null)
        {
            lock (_sync)
            {
                TradePosition position = _positions.FirstOrDefault(p => p.Id == positionId);
                if (position == null)
                {
                    return "The position is closed already.";
                }

                if (!_quoteSource.TryGetQuotes(position.Symbol.Name, out Quote bid, out Quote ask))
                {
                    return $"There is no price of {position.Symbol.Name} yet.";
                }

                Close(position, volume ?? position.Volume, bid.Price, ask.Price);
            }

            Changed?.Invoke();
            return null;
        }

        public void ModifyPosition(long positionId, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss)
        {
            lock (_sync)
            {
                TradePosition position = _positions.FirstOrDefault(p => p.Id == positionId);
                if (position == null)
                {
                    return;
                }

                position.TakeProfit = takeProfit;
                position.StopLoss = stopLoss;
                position.IsTrailingStopLoss = isTrailingStopLoss;
            }

            Changed?.Invoke();
        }

        public void ModifyOrder(long orderId, decimal volume, decimal? price, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss, DateTime? expiryUtc)
        {
            lock (_sync)
            {
                TradeOrder order = _orders.FirstOrDefault(o => o.Id == orderId);
                if (order == null)
                {
                    return;
                }

                order.Volume = volume;
                order.Price = price ?? order.Price;
                order.TakeProfit = takeProfit;
                order.StopLoss = stopLoss;
                order.IsTrailingStopLoss = isTrailingStopLoss;
                order.ExpiryUtc = expiryUtc;
            }

            Changed?.Invoke();
        }

        public void CancelOrder(long orderId)
        {
            lock (_sync)
            {
                _orders.RemoveAll(o => o.Id == orderId);
            }

            Changed?.Invoke();
        }

        private void OnQuotesChanged(string symbolName)
        {
            if (!_quoteSource.TryGetQuotes(symbolName, out Quote bidQuote, out Quote askQuote))
            {
                return;
            }

            decimal bid = bidQuote.Price;
            decimal ask = askQuote.Price;
            bool changed = false;
            lock (_sync)
            {
                DateTime now = DateTime.UtcNow;
                foreach (TradeOrder order in _orders.Where(o => o.Symbol.Name == symbolName).ToArray())
                {
                    if (order.ExpiryUtc.HasValue && order.ExpiryUtc.Value <= now)
                    {
                        _orders.Remove(order);
                        changed = true;
                    }
                    else if (IsReached(order, bid, ask))
                    {
                        _orders.Remove(order);
                        Open(order, order.TradeSide == TradeSide.Buy ? ask : bid);
                        changed = true;
                    }
                }

                foreach (TradePosition position in _positions.Where(p => p.Symbol.Name == symbolName).ToArray())
                {
                    decimal closePrice = position.TradeSide == TradeSide.Buy ? bid : ask;
                    bool isBuy = position.TradeSide == TradeSide.Buy;
                    bool takeProfitHit = position.TakeProfit.HasValue && (isBuy ? closePrice >= position.TakeProfit : closePrice <= position.TakeProfit);
                    bool stopLossHit = position.StopLoss.HasValue && (isBuy ? closePrice <= position.StopLoss : closePrice >= position.StopLoss);
                    if (takeProfitHit || stopLossHit)
                    {
                        Close(position, position.Volume, bid, ask);
                        changed = true;
                    }
                }
            }

            if (changed)
            {
                Changed?.Invoke();
            }
        }

        private static bool IsReached(TradeOrder order, decimal bid, decimal ask)
        {
            decimal price = order.Price ?? 0m;
            bool isBuy = order.TradeSide == TradeSide.Buy;
            decimal market = isBuy ? ask : bid;
            return order.OrderType == OrderType.Limit
                ? (isBuy ? market <= price : market >= price)
                : (isBuy ? market >= price : market <= price);
        }

        private void Open(TradeOrder order, decimal price)
        {
            var position = new TradePosition(++_lastId, order.Symbol, order.TradeSide, order.Volume, price, DateTime.UtcNow, order.Comment)
            {
                TakeProfit = order.TakeProfit,
                StopLoss = order.StopLoss,
                IsTrailingStopLoss = order.IsTrailingStopLoss
            };
            _positions.Add(position);
        }

        private void Close(TradePosition position, decimal volume, decimal bid, decimal ask)
        {
            volume = Math.Min(volume, position.Volume);
            decimal closePrice = position.TradeSide == TradeSide.Buy ? bid : ask;
            decimal profit = position.ProfitAt(bid, ask) * volume / position.Volume;
            _deals.Add(new TradeDeal(++_lastId, position.Id, position.Symbol, position.TradeSide, volume, position.EntryPrice,
                closePrice, position.OpenTimeUtc, DateTime.UtcNow, profit));
            position.Volume -= volume;
            if (position.Volume <= 0)
            {
                _positions.Remove(position);
            }
        }
    }
}
