using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trading
{
    /// <summary>
    /// Keeps each trading account's trading in memory, priced by the symbols' quotes, and gives the current linked
    /// account's: market orders fill at once at the ask (buy) or bid (sell); pending orders fill when the price reaches
    /// them (limit orders at a better price, stop and stop limit orders at a worse one) or end at their expiry;
    /// positions close at their take profit or stop loss; each close leaves a deal, whose P&amp;L the server books in
    /// the account's balance, in its deposit currency (no commission or swap is charged).
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ITradingService))]
    public sealed class TradingService : ITradingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TradingService));

        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly CopyTradingConnection _connection;
        private readonly object _sync = new object();
        private readonly Dictionary<long, Book> _books = new Dictionary<long, Book>();
        private long _lastId;

        public TradingService(ISymbolQuoteSource quoteSource, ICurrentLinkedAccountProvider accountProvider, CopyTradingConnection connection)
        {
            _quoteSource = quoteSource;
            _accountProvider = accountProvider;
            _connection = connection;
            _quoteSource.QuotesChanged += OnQuotesChanged;
            _accountProvider.CurrentLinkedAccount.Invalidated += () => Changed?.Invoke();
        }

        public event Action Changed;

        public IReadOnlyList<TradePosition> Positions
        {
            get { lock (_sync) { return Current.Positions.ToArray(); } }
        }

        public IReadOnlyList<TradeOrder> Orders
        {
            get { lock (_sync) { return Current.Orders.ToArray(); } }
        }

        public IReadOnlyList<TradeDeal> Deals
        {
            get { lock (_sync) { return Current.Deals.ToArray(); } }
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
                    Open(Current, order, order.TradeSide == TradeSide.Buy ? ask.Price : bid.Price);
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
                    Current.Orders.Add(order);
                }
            }

            Changed?.Invoke();
            return null;
        }

        public string ClosePosition(long positionId, decimal? volume = null)
        {
            lock (_sync)
            {
                Book book = Current;
                TradePosition position = book.Positions.FirstOrDefault(p => p.Id == positionId);
                if (position == null)
                {
                    return "The position is closed already.";
                }

                if (!_quoteSource.TryGetQuotes(position.Symbol.Name, out Quote bid, out Quote ask))
                {
                    return $"There is no price of {position.Symbol.Name} yet.";
                }

                Close(book, position, volume ?? position.Volume, bid.Price, ask.Price);
            }

            Changed?.Invoke();
            return null;
        }

        public void ModifyPosition(long positionId, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss)
        {
            lock (_sync)
            {
                TradePosition position = Current.Positions.FirstOrDefault(p => p.Id == positionId);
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
                TradeOrder order = Current.Orders.FirstOrDefault(o => o.Id == orderId);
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
                Current.Orders.RemoveAll(o => o.Id == orderId);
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
                foreach (Book book in _books.Values)
                {
                    changed |= OnQuotesChanged(book, symbolName, bid, ask, now);
                }
            }

            if (changed)
            {
                Changed?.Invoke();
            }
        }

        /// <summary>
        /// Fills or ends the account's orders of the symbol and closes its positions whose protection the price reached;
        /// whether any changed.
        /// </summary>
        private bool OnQuotesChanged(Book book, string symbolName, decimal bid, decimal ask, DateTime now)
        {
            bool changed = false;
            foreach (TradeOrder order in book.Orders.Where(o => o.Symbol.Name == symbolName).ToArray())
            {
                if (order.ExpiryUtc.HasValue && order.ExpiryUtc.Value <= now)
                {
                    book.Orders.Remove(order);
                    changed = true;
                }
                else if (IsReached(order, bid, ask))
                {
                    book.Orders.Remove(order);
                    Open(book, order, order.TradeSide == TradeSide.Buy ? ask : bid);
                    changed = true;
                }
            }

            foreach (TradePosition position in book.Positions.Where(p => p.Symbol.Name == symbolName).ToArray())
            {
                decimal closePrice = position.TradeSide == TradeSide.Buy ? bid : ask;
                bool isBuy = position.TradeSide == TradeSide.Buy;
                bool takeProfitHit = position.TakeProfit.HasValue && (isBuy ? closePrice >= position.TakeProfit : closePrice <= position.TakeProfit);
                bool stopLossHit = position.StopLoss.HasValue && (isBuy ? closePrice <= position.StopLoss : closePrice >= position.StopLoss);
                if (takeProfitHit || stopLossHit)
                {
                    Close(book, position, position.Volume, bid, ask);
                    changed = true;
                }
            }

            return changed;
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

        private void Open(Book book, TradeOrder order, decimal price)
        {
            var position = new TradePosition(++_lastId, order.Symbol, order.TradeSide, order.Volume, price, DateTime.UtcNow, order.Comment)
            {
                TakeProfit = order.TakeProfit,
                StopLoss = order.StopLoss,
                IsTrailingStopLoss = order.IsTrailingStopLoss
            };
            book.Positions.Add(position);
        }

        private void Close(Book book, TradePosition position, decimal volume, decimal bid, decimal ask)
        {
            volume = Math.Min(volume, position.Volume);
            decimal closePrice = position.TradeSide == TradeSide.Buy ? bid : ask;
            decimal profit = position.ProfitAt(bid, ask) * volume / position.Volume;
            book.Deals.Add(new TradeDeal(++_lastId, position.Id, position.Symbol, position.TradeSide, volume, position.EntryPrice,
                closePrice, position.OpenTimeUtc, DateTime.UtcNow, profit));
            position.Volume -= volume;
            if (position.Volume <= 0)
            {
                book.Positions.Remove(position);
            }

            if (book.Account == null)
            {
                return;
            }

            if (_quoteSource.TryGetRate(position.Symbol.QuoteAsset?.Name, book.Account.DepositCurrency, out decimal rate))
            {
                _ = BookProfitAsync(book.Account, Math.Round(profit * rate, 2), position.Symbol.Name, volume);
            }
            else
            {
                _logger.Warn($"No price converts the P&L of the {position.Symbol.Name} deal into {book.Account.DepositCurrency}, so it is not booked");
            }
        }

        /// <summary>
        /// Has the server add a closed deal's P&amp;L to the account's balance (the deal's symbol and volume go with it, as the
        /// partner program rewards them), and takes the balance it answers with.
        /// </summary>
        private async Task BookProfitAsync(ICIdTraderAccount account, decimal profit, string symbolName, decimal volume)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("BookDealProfit",
                new { accountId = account.CtidTraderAccountId, profit, symbolName, volume }, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                _logger.Warn($"The deal's P&L of {profit} was not booked in account {account.CtidTraderAccountId}: {result.Error.Description ?? result.Error.ErrorCode}");
                return;
            }

            account.UpdateBalanceIfNeeded(result.Response.GetProperty("balance").GetDecimal(), result.Response.GetProperty("balanceVersion").GetInt64());
        }

        /// <summary>
        /// The current linked account's trading, made when first asked for.
        /// </summary>
        private Book Current
        {
            get
            {
                ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
                long accountId = account?.CtidTraderAccountId ?? 0;
                if (!_books.TryGetValue(accountId, out Book book))
                {
                    book = new Book();
                    _books.Add(accountId, book);
                }

                book.Account = account;
                return book;
            }
        }

        /// <summary>
        /// One trading account's positions, pending orders and deals.
        /// </summary>
        private sealed class Book
        {
            public ICIdTraderAccount Account { get; set; }

            public List<TradePosition> Positions { get; } = new List<TradePosition>();

            public List<TradeOrder> Orders { get; } = new List<TradeOrder>();

            public List<TradeDeal> Deals { get; } = new List<TradeDeal>();
        }
    }
}
