using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trading
{
    /// <summary>
    /// Keeps each trading account's trading in memory, priced by the symbols' quotes, and gives the current linked
    /// account's: market orders fill at once at the ask (buy) or bid (sell); pending orders fill when the price reaches
    /// them (limit orders at a better price, stop orders at a worse one, stop limit orders within their range of their stop
    /// price, else they wait as limit orders at it) or end at their expiry;
    /// positions close at their take profit or stop loss (those set in pips are measured from the fill price), a trailing stop loss
    /// following the price at its distance; each close leaves a deal, whose P&amp;L, in the account's deposit
    /// currency, the server books in the account's balance (no commission or swap is charged). Each order's and position's
    /// event of every account is kept and raised as <see cref="Traded"/>. When an account's margin level falls to its
    /// stop-out level, its most losing positions are closed until it is above (a stop out). A netting account holds one
    /// position per symbol, which an opposite order reduces, closes or reverses; a market order given a range fills only within it.
    /// An account's positions, pending orders and deals are the server's: they are loaded when the account is first used and
    /// sent back after each change, so the next start or another device of the user finds them.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ITradingService))]
    public sealed class TradingService : ITradingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TradingService));

        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly CopyTradingConnection _connection;
        private readonly IAllWatchlistSymbolRepository _symbols;
        private readonly object _sync = new object();
        private readonly Dictionary<long, Book> _books = new Dictionary<long, Book>();
        private readonly List<TradeEvent> _events = new List<TradeEvent>();
        private readonly List<TradeEvent> _unraised = new List<TradeEvent>();
        private long _lastId;

        public TradingService(ISymbolQuoteSource quoteSource, ICurrentLinkedAccountProvider accountProvider, CopyTradingConnection connection,
            IAllWatchlistSymbolRepository symbols)
        {
            _quoteSource = quoteSource;
            _accountProvider = accountProvider;
            _connection = connection;
            _symbols = symbols;
            _quoteSource.QuotesChanged += OnQuotesChanged;
            _accountProvider.CurrentLinkedAccount.Invalidated += () => Changed?.Invoke();
        }

        public event Action Changed;

        public event Action<TradeEvent> Traded;

        public IReadOnlyList<TradeEvent> Events
        {
            get { lock (_sync) { return _events.ToArray(); } }
        }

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

        public decimal? Profit(TradePosition position)
        {
            ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
            return account != null && _quoteSource.TryGetQuotes(position.Symbol.Name, out Quote bid, out Quote ask)
                && _quoteSource.TryGetRate(position.Symbol.QuoteAsset?.Name, account.DepositCurrency, out decimal rate,
                    position.Symbol.BaseAsset?.Name)
                ? Math.Round(position.ProfitAt(bid.Price, ask.Price) * rate, 2)
                : (decimal?)null;
        }

        public string Send(TradeOrder order)
        {
            if (order.Volume <= 0)
            {
                return Reject(order, "The order's volume must be above zero.");
            }

            if (order.OrderType == OrderType.Market)
            {
                if (!_quoteSource.TryGetQuotes(order.Symbol.Name, out Quote bid, out Quote ask))
                {
                    return Reject(order, $"There is no price of {order.Symbol.Name} yet.");
                }

                decimal fillPrice = order.TradeSide == TradeSide.Buy ? ask.Price : bid.Price;
                if (order.Price.HasValue && order.LimitRange.HasValue
                    && Math.Abs(fillPrice - order.Price.Value) > order.LimitRange.Value * order.Symbol.GetDigitsInfo().PipSize)
                {
                    return Reject(order, "The price moved beyond the order's market range.");
                }

                lock (_sync)
                {
                    Book book = Current;
                    Open(book, order, fillPrice);
                    Save(book);
                }
            }
            else
            {
                if (!order.Price.HasValue)
                {
                    return Reject(order, "The order needs a price.");
                }

                lock (_sync)
                {
                    order.Id = ++_lastId;
                    order.OpenTimeUtc = DateTime.UtcNow;
                    Book book = Current;
                    book.Orders.Add(order);
                    Add(new TradeEvent(TradeEventKind.PendingOrderPlaced, book.Account, order, null, null, order.Volume));
                    Save(book);
                }
            }

            Notify(true);
            return null;
        }

        /// <summary>
        /// Keeps the refusal of the order as an event; the reason.
        /// </summary>
        private string Reject(TradeOrder order, string reason)
        {
            lock (_sync)
            {
                Add(new TradeEvent(TradeEventKind.OrderRejected, Current.Account, order, null, null, order.Volume, null, reason));
            }

            Notify(false);
            return reason;
        }

        public string ClosePosition(long positionId, decimal? volume = null)
        {
            return OnPosition(positionId, (book, position, bid, ask) =>
                Close(book, position, volume ?? position.Volume, bid, ask, TradeCloseReason.User));
        }

        public string ReversePosition(long positionId)
        {
            return OnPosition(positionId, (book, position, bid, ask) =>
            {
                decimal volume = position.Volume;
                TradeSide opposite = position.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;
                TradeDeal deal = Close(book, position, volume, bid, ask, TradeCloseReason.User, false);
                TradePosition reversed = Open(book, new TradeOrder(position.Symbol, OrderType.Market, opposite, volume, null, null, null, false, null,
                    position.Comment), opposite == TradeSide.Buy ? ask : bid, false);
                Add(new TradeEvent(TradeEventKind.PositionModified, book.Account, null, reversed, deal, volume, PositionModifiedType.Reversed));
            });
        }

        /// <summary>
        /// Does the user's operation on the current account's position at its symbol's bid and ask; the error text when
        /// the position is closed or has no price.
        /// </summary>
        private string OnPosition(long positionId, Action<Book, TradePosition, decimal, decimal> operation)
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

                operation(book, position, bid.Price, ask.Price);
                Save(book);
            }

            Notify(true);
            return null;
        }

        public void ModifyPosition(long positionId, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss)
        {
            lock (_sync)
            {
                Book book = Current;
                TradePosition position = book.Positions.FirstOrDefault(p => p.Id == positionId);
                if (position == null)
                {
                    return;
                }

                position.TakeProfit = takeProfit;
                position.StopLoss = stopLoss;
                position.IsTrailingStopLoss = isTrailingStopLoss;
                position.TrailingDistance = null;
                Save(book);
            }

            Changed?.Invoke();
        }

        public void ModifyOrder(long orderId, decimal volume, decimal? price, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss, DateTime? expiryUtc,
            decimal? limitRange = null)
        {
            lock (_sync)
            {
                Book book = Current;
                TradeOrder order = book.Orders.FirstOrDefault(o => o.Id == orderId);
                if (order == null)
                {
                    return;
                }

                order.Volume = volume;
                order.Price = price ?? order.Price;
                order.TakeProfit = takeProfit;
                order.StopLoss = stopLoss;
                order.TakeProfitPips = null;
                order.StopLossPips = null;
                order.IsTrailingStopLoss = isTrailingStopLoss;
                order.ExpiryUtc = expiryUtc;
                order.LimitRange = limitRange ?? order.LimitRange;
                Save(book);
            }

            Changed?.Invoke();
        }

        public void CancelOrder(long orderId)
        {
            lock (_sync)
            {
                Book book = Current;
                TradeOrder order = book.Orders.FirstOrDefault(o => o.Id == orderId);
                if (order == null)
                {
                    return;
                }

                book.Orders.Remove(order);
                Add(new TradeEvent(TradeEventKind.PendingOrderCancelled, book.Account, order, null, null, order.Volume));
                Save(book);
            }

            Notify(true);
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
                    if (OnQuotesChanged(book, symbolName, bid, ask, now))
                    {
                        Save(book);
                        changed = true;
                    }
                }
            }

            Notify(changed);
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
                    Add(new TradeEvent(TradeEventKind.PendingOrderExpired, book.Account, order, null, null, order.Volume));
                    changed = true;
                }
                else if (IsReached(order, bid, ask))
                {
                    decimal market = order.TradeSide == TradeSide.Buy ? ask : bid;
                    decimal pipSize = order.Symbol.GetDigitsInfo().PipSize;
                    if (order.OrderType == OrderType.StopLimit && Math.Abs(market - order.Price.Value) > (order.LimitRange ?? 0m) * pipSize)
                    {
                        // Reached beyond its range, a stop limit order waits as a limit order at its stop price.
                        order.OrderType = OrderType.Limit;
                    }
                    else
                    {
                        book.Orders.Remove(order);
                        Open(book, order, market);
                    }

                    changed = true;
                }
            }

            foreach (TradePosition position in book.Positions.Where(p => p.Symbol.Name == symbolName).ToArray())
            {
                decimal closePrice = position.TradeSide == TradeSide.Buy ? bid : ask;
                bool isBuy = position.TradeSide == TradeSide.Buy;
                if (position.IsTrailingStopLoss && position.StopLoss.HasValue)
                {
                    // A trailing stop loss follows the price at its distance as the price moves in the position's favour.
                    decimal distance = position.TrailingDistance ??= Math.Abs(closePrice - position.StopLoss.Value);
                    decimal trailed = isBuy ? closePrice - distance : closePrice + distance;
                    if (isBuy ? trailed > position.StopLoss : trailed < position.StopLoss)
                    {
                        position.StopLoss = trailed;
                        changed = true;
                    }
                }

                bool takeProfitHit = position.TakeProfit.HasValue && (isBuy ? closePrice >= position.TakeProfit : closePrice <= position.TakeProfit);
                bool stopLossHit = position.StopLoss.HasValue && (isBuy ? closePrice <= position.StopLoss : closePrice >= position.StopLoss);
                if (takeProfitHit || stopLossHit)
                {
                    Close(book, position, position.Volume, bid, ask, stopLossHit ? TradeCloseReason.StopLoss : TradeCloseReason.TakeProfit);
                    changed = true;
                }
            }

            return StopOut(book) || changed;
        }

        /// <summary>
        /// While the account's margin level is at or below its stop-out level, closes its most losing position (a stop
        /// out); whether any was closed.
        /// </summary>
        private bool StopOut(Book book)
        {
            ICIdTraderAccount account = book.Account;
            decimal balance = account?.Balance ?? 0m;
            bool closed = false;
            while (account != null && account.MarginStopoutLevel > 0m && book.Positions.Count > 0)
            {
                (decimal profit, decimal margin) = _quoteSource.ProfitAndMargin(book.Positions, account.Leverage, account.DepositCurrency);
                if (margin <= 0m || (balance + profit) / margin * 100m > account.MarginStopoutLevel)
                {
                    break;
                }

                TradePosition worst = book.Positions
                    .OrderBy(p => _quoteSource.ProfitAndMargin(new[] { p }, account.Leverage, account.DepositCurrency).Profit).First();
                if (!_quoteSource.TryGetQuotes(worst.Symbol.Name, out Quote bid, out Quote ask))
                {
                    break;
                }

                balance += Close(book, worst, worst.Volume, bid.Price, ask.Price, TradeCloseReason.StopOut).NetProfit;
                closed = true;
            }

            return closed;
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

        /// <summary>
        /// Opens a position as the order asks, at the price; reported as the order's fill unless not <paramref name="isReported"/>.
        /// </summary>
        private TradePosition Open(Book book, TradeOrder order, decimal price, bool isReported = true)
        {
            TradePosition netted = book.Account?.AccountType == AccountType.Netted ? book.Positions.FirstOrDefault(p => p.Symbol.Name == order.Symbol.Name) : null;
            if (netted != null)
            {
                return Net(book, netted, order, price);
            }

            var position = new TradePosition(++_lastId, order.Symbol, order.TradeSide, order.Volume, price, DateTime.UtcNow, order.Comment)
            {
                TakeProfit = FromFillPrice(order, order.TakeProfitPips, price, false) ?? order.TakeProfit,
                StopLoss = FromFillPrice(order, order.StopLossPips, price, true) ?? order.StopLoss,
                IsTrailingStopLoss = order.IsTrailingStopLoss,
                OrderId = order.Id == 0 ? (long?)null : order.Id
            };
            book.Positions.Add(position);
            if (isReported)
            {
                Add(new TradeEvent(order.Id == 0 ? TradeEventKind.MarketOrderFilled : TradeEventKind.PendingOrderFilled, book.Account, order,
                    position, null, order.Volume));
            }

            return position;
        }

        /// <summary>
        /// A netting account's one position of the symbol takes the order: the same side adds to it (at the average
        /// entry price), the other side reduces or closes it, and what is left over reverses it.
        /// </summary>
        private TradePosition Net(Book book, TradePosition position, TradeOrder order, decimal price)
        {
            if (position.TradeSide == order.TradeSide)
            {
                position.EntryPrice = Math.Round((position.EntryPrice * position.Volume + price * order.Volume) / (position.Volume + order.Volume),
                    position.Symbol.Digits + 1);
                position.Volume += order.Volume;
                Add(new TradeEvent(TradeEventKind.PositionModified, book.Account, order, position, null, order.Volume, PositionModifiedType.VolumeIncreased));
                return position;
            }

            decimal left = order.Volume - position.Volume;
            TradeDeal deal = Close(book, position, order.Volume, price, price, TradeCloseReason.User, left <= 0);
            if (left <= 0)
            {
                return position;
            }

            TradePosition reversed = Open(book, new TradeOrder(order.Symbol, OrderType.Market, order.TradeSide, left, null, order.TakeProfit, order.StopLoss,
                order.IsTrailingStopLoss, null, order.Comment), price, false);
            Add(new TradeEvent(TradeEventKind.PositionModified, book.Account, order, reversed, deal, left, PositionModifiedType.Reversed));
            return reversed;
        }

        /// <summary>
        /// The price of a protection set in pips, that far from the fill price: a buy's take profit above it and its stop
        /// loss below, a sell's the other way round; null when it is not set in pips.
        /// </summary>
        private static decimal? FromFillPrice(TradeOrder order, decimal? pips, decimal fillPrice, bool isLoss)
        {
            if (!pips.HasValue)
            {
                return null;
            }

            DigitsInfo digits = order.Symbol.GetDigitsInfo();
            decimal distance = pips.Value * digits.PipSize;
            bool above = (order.TradeSide == TradeSide.Buy) != isLoss;
            return Math.Round(above ? fillPrice + distance : fillPrice - distance, Math.Max(0, digits.Digits));
        }

        /// <summary>
        /// Closes the volume of the position for the reason, leaving a deal: the position closed, or modified when part
        /// of it closed or a stop out closed it (unless not <paramref name="isReported"/>).
        /// </summary>
        private TradeDeal Close(Book book, TradePosition position, decimal volume, decimal bid, decimal ask, TradeCloseReason reason,
            bool isReported = true)
        {
            volume = Math.Min(volume, position.Volume);
            decimal closePrice = position.TradeSide == TradeSide.Buy ? bid : ask;
            decimal profit = position.ProfitAt(bid, ask) * volume / position.Volume;
            // The deal keeps its P&L in the account's deposit currency, as the balance books it.
            decimal rate = 1m;
            bool isConverted = book.Account != null
                && _quoteSource.TryGetRate(position.Symbol.QuoteAsset?.Name, book.Account.DepositCurrency, out rate,
                    position.Symbol.BaseAsset?.Name);
            if (isConverted)
            {
                profit = Math.Round(profit * rate, 2);
            }

            var deal = new TradeDeal(++_lastId, position.Id, position.Symbol, position.TradeSide, volume, position.EntryPrice,
                closePrice, position.OpenTimeUtc, DateTime.UtcNow, profit, reason);
            book.Deals.Add(deal);
            position.Volume -= volume;
            if (position.Volume <= 0)
            {
                book.Positions.Remove(position);
            }

            PositionModifiedType? modifiedType = reason == TradeCloseReason.StopOut ? PositionModifiedType.ByStopOut
                : position.Volume > 0 ? PositionModifiedType.VolumeDecreased : (PositionModifiedType?)null;
            if (isReported)
            {
                Add(new TradeEvent(modifiedType.HasValue ? TradeEventKind.PositionModified : TradeEventKind.PositionClosed, book.Account,
                    null, position, deal, volume, modifiedType));
            }

            if (book.Account == null)
            {
                return deal;
            }

            if (isConverted)
            {
                _ = BookProfitAsync(book.Account, profit, position.Symbol.Name, volume);
            }
            else
            {
                _logger.Warn($"No price converts the P&L of the {position.Symbol.Name} deal into {book.Account.DepositCurrency}, so it is not booked");
            }

            return deal;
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
        /// Keeps the event, to be raised once the lock is let go.
        /// </summary>
        private void Add(TradeEvent tradeEvent)
        {
            _events.Add(tradeEvent);
            _unraised.Add(tradeEvent);
        }

        /// <summary>
        /// Raises the events kept since last time, outside the lock, then <see cref="Changed"/> when the trading changed.
        /// </summary>
        private void Notify(bool changed)
        {
            TradeEvent[] events;
            lock (_sync)
            {
                events = _unraised.ToArray();
                _unraised.Clear();
            }

            foreach (TradeEvent tradeEvent in events)
            {
                Traded?.Invoke(tradeEvent);
            }

            if (changed)
            {
                Changed?.Invoke();
            }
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
                    book = new Book { Account = account };
                    _books.Add(accountId, book);
                    if (account != null)
                    {
                        _ = LoadAsync(book);
                    }
                }

                book.Account = account;
                return book;
            }
        }

        /// <summary>
        /// Puts the positions, pending orders and deals the server keeps for the account (as this service last sent them, on
        /// this device or another) into its book, before what was traded since it was made; from then on each change of the
        /// book is sent back.
        /// </summary>
        private async Task LoadAsync(Book book)
        {
            long accountId = book.Account.CtidTraderAccountId;
            RequestResult<JsonElement> result = await _connection.SendAsync("GetTradingBook", new { accountId }, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                _logger.Warn($"The trading of account {accountId} was not loaded: {result.Error.Description ?? result.Error.ErrorCode}");
                return;
            }

            IReadOnlyCollection<ISymbol> symbols = await _symbols.TryGetSymbolsAsync(PublicCancellationToken.None);
            if (symbols.Count == 0)
            {
                _logger.Warn($"The trading of account {accountId} was not loaded: the symbols did not load");
                return;
            }

            lock (_sync)
            {
                _lastId = Math.Max(_lastId, book.Take(result.Response, symbols));
                Save(book);
            }

            Notify(true);
        }

        /// <summary>
        /// Sends the account's positions, pending orders and deals to the server, which keeps them, once the book has taken
        /// what the server kept before. Called under the lock: the request is made of the book as it is now.
        /// </summary>
        private void Save(Book book)
        {
            if (book.IsLoaded)
            {
                _ = SaveAsync(book.Account.CtidTraderAccountId, book.Describe());
            }
        }

        private async Task SaveAsync(long accountId, object kept)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("SaveTradingBook", new { accountId, book = kept }, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                _logger.Warn($"The trading of account {accountId} was not kept on the server: {result.Error.Description ?? result.Error.ErrorCode}");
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

            /// <summary>Whether the book holds what the server kept of the account, so that it may be sent back.</summary>
            public bool IsLoaded { get; private set; }

            /// <summary>The positions, pending orders and deals as the server keeps them.</summary>
            public object Describe()
            {
                return new
                {
                    positions = Positions.Select(p => new
                    {
                        p.Id, SymbolName = p.Symbol.Name, p.TradeSide, p.Volume, p.EntryPrice, p.OpenTimeUtc, p.Comment, p.TakeProfit, p.StopLoss,
                        p.IsTrailingStopLoss, p.TrailingDistance, p.OrderId
                    }).ToArray(),
                    orders = Orders.Select(o => new
                    {
                        o.Id, SymbolName = o.Symbol.Name, o.OrderType, o.TradeSide, o.Volume, o.Price, o.TakeProfit, o.StopLoss, o.TakeProfitPips,
                        o.StopLossPips, o.IsTrailingStopLoss, o.ExpiryUtc, o.Comment, o.LimitRange, o.OpenTimeUtc
                    }).ToArray(),
                    deals = Deals.Select(d => new
                    {
                        d.Id, d.PositionId, SymbolName = d.Symbol.Name, d.TradeSide, d.Volume, d.EntryPrice, d.ClosePrice, d.OpenTimeUtc,
                        d.CloseTimeUtc, d.NetProfit, d.CloseReason
                    }).ToArray()
                };
            }

            /// <summary>
            /// Puts what the server kept (as <see cref="Describe"/> made it) before the book's own items, leaving out those of
            /// symbols the broker no longer offers; the highest id it holds.
            /// </summary>
            public long Take(JsonElement kept, IReadOnlyCollection<ISymbol> symbols)
            {
                var known = symbols.ToDictionary(s => s.Name);
                IEnumerable<(JsonElement Item, ISymbol Symbol)> Items(string name) => kept.GetProperty(name).EnumerateArray()
                    .Where(i => known.ContainsKey(Get<string>(i, "SymbolName"))).Select(i => (i, known[Get<string>(i, "SymbolName")]));

                Positions.InsertRange(0, Items("positions").Select(k => new TradePosition(Get<long>(k.Item, "Id"), k.Symbol,
                    Get<TradeSide>(k.Item, "TradeSide"), Get<decimal>(k.Item, "Volume"), Get<decimal>(k.Item, "EntryPrice"),
                    Get<DateTime>(k.Item, "OpenTimeUtc"), Get<string>(k.Item, "Comment"))
                {
                    TakeProfit = Get<decimal?>(k.Item, "TakeProfit"),
                    StopLoss = Get<decimal?>(k.Item, "StopLoss"),
                    IsTrailingStopLoss = Get<bool>(k.Item, "IsTrailingStopLoss"),
                    TrailingDistance = Get<decimal?>(k.Item, "TrailingDistance"),
                    OrderId = Get<long?>(k.Item, "OrderId")
                }).ToArray());
                Orders.InsertRange(0, Items("orders").Select(k => new TradeOrder(k.Symbol, Get<OrderType>(k.Item, "OrderType"),
                    Get<TradeSide>(k.Item, "TradeSide"), Get<decimal>(k.Item, "Volume"), Get<decimal?>(k.Item, "Price"),
                    Get<decimal?>(k.Item, "TakeProfit"), Get<decimal?>(k.Item, "StopLoss"), Get<bool>(k.Item, "IsTrailingStopLoss"),
                    Get<DateTime?>(k.Item, "ExpiryUtc"), Get<string>(k.Item, "Comment"), Get<decimal?>(k.Item, "LimitRange"))
                {
                    Id = Get<long>(k.Item, "Id"),
                    TakeProfitPips = Get<decimal?>(k.Item, "TakeProfitPips"),
                    StopLossPips = Get<decimal?>(k.Item, "StopLossPips"),
                    OpenTimeUtc = Get<DateTime>(k.Item, "OpenTimeUtc")
                }).ToArray());
                Deals.InsertRange(0, Items("deals").Select(k => new TradeDeal(Get<long>(k.Item, "Id"), Get<long>(k.Item, "PositionId"), k.Symbol,
                    Get<TradeSide>(k.Item, "TradeSide"), Get<decimal>(k.Item, "Volume"), Get<decimal>(k.Item, "EntryPrice"),
                    Get<decimal>(k.Item, "ClosePrice"), Get<DateTime>(k.Item, "OpenTimeUtc"), Get<DateTime>(k.Item, "CloseTimeUtc"),
                    Get<decimal>(k.Item, "NetProfit"), Get<TradeCloseReason>(k.Item, "CloseReason"))).ToArray());
                IsLoaded = true;
                return Positions.Select(p => p.Id).Concat(Orders.Select(o => o.Id)).Concat(Deals.Select(d => d.Id)).DefaultIfEmpty(0).Max();
            }

            private static T Get<T>(JsonElement item, string name)
            {
                return item.GetProperty(name).Deserialize<T>();
            }
        }
    }
}
