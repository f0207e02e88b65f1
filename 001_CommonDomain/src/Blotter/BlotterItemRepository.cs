/*
 * Builds the whole feed in one pass over several server requests and publishes it as one
 * replacement of the item collection. A load fetches the accounts, then news and feed events, then
 * each account's transactions. It merges them with the trading items held by TradingBlotterItems,
 * keeps what IsShown lets through and sorts by time. Accounts, transactions and news pass through
 * Known, so one object per key is reused and updated across loads. Broker message topics met for
 * the first time are then added to the filter, switched on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.BrokerMessages;
using Common.Domain.Blotter.Events.FxStreetNews;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter
{
    /// <summary>
    /// The feed of the signed-in user, newest first: the trading accounts the user opened, their
    /// deposits and withdrawals, the broker's messages and the market news, the signals, calendar releases, sign-ins and
    /// copy events the server sends for the feed, and the user's trading, less what the filter switches off: kinds, broker message topics (a topic seen first joins the filter, on), accounts, and signals of symbols whose aliases it does not hold. The whole feed comes in one load, at
    /// sign-in, on refresh and after each change of the filter; an account's, a transaction's or a message's event keeps its object across loads. New trading
    /// events wait for the next load (HasUpdates).
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IBlotterItemRepository))]
    public class BlotterItemRepository : IBlotterItemRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterItemRepository));

        private readonly CopyTradingConnection _connection;
        private readonly BlotterFilterRepository _filterRepository;
        private readonly TradingBlotterItems _trades;
        private readonly FeedEventItems _events;
        private readonly IBlotterFilterPartialUpdateService _updateService;
        private readonly FeedItems _items = new FeedItems();
        /// <summary>
        /// Every account, transaction and news item loaded so far, by key: the account id, the
        /// derived transaction id, or the negated news id. Entries are only ever added.
        /// </summary>
        private readonly Dictionary<long, IBlotterItem> _known = new Dictionary<long, IBlotterItem>();
        private readonly FlagValueSource _hasUpdates = new FlagValueSource();
        private bool _isLoading;

        public BlotterItemRepository(CopyTradingConnection connection, BlotterFilterRepository filterRepository, TradingBlotterItems trades,
            FeedEventItems events, IBlotterFilterPartialUpdateService updateService)
        {
            _connection = connection;
            _filterRepository = filterRepository;
            _trades = trades;
            _events = events;
            _updateService = updateService;
            // A new trading item marks the feed stale; only the next load clears the mark.
            _trades.Added += () => _hasUpdates.Set(true);
            // The connection's Ready fires only on a change, so the check below covers a
            // connection that is already ready at construction.
            _connection.Ready += Refresh;
            _filterRepository.FilterChanged += Refresh;
            if (_connection.IsReady)
            {
                Refresh();
            }
        }

        public IRepositoryItems<IBlotterItem> Items => _items;

        /// <summary>True when trading made events since the last load.</summary>
        public IValueSource<bool> HasUpdates => _hasUpdates;

        /// <summary>The whole feed comes in one load, so there is no older page.</summary>
        public IValueSource<bool> HasMoreHistory { get; } = new FlagValueSource();

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    IsLoadingChanged?.Invoke();
                }
            }
        }

        public event Action IsLoadingChanged;

        /// <summary>
        /// Asking for updates means a full reload.
        /// </summary>
        public void RequestUpdates()
        {
            Refresh();
        }

        public void RequestMoreHistory()
        {
        }

        public void Refresh()
        {
            _ = LoadAsync();
        }

        private async Task LoadAsync()
        {
            // Without a connection the method returns before touching IsLoading or HasUpdates.
            if (!_connection.IsReady)
            {
                return;
            }

            IsLoading = true;
            // Cleared before any request, so only trading items added after this point set it
            // again.
            _hasUpdates.Set(false);
            try
            {
                RequestResult<JsonElement> result = await _connection.SendAsync("GetAccounts", null, PublicCancellationToken.None);
                // Without the account list nothing is built, and the items already published stay.
                if (!result.Succeed)
                {
                    _logger.Warn("The feed could not be loaded");
                    return;
                }

                CIdTraderAccount[] accounts = result.Response.GetProperty("accounts").Deserialize<CIdTraderAccount[]>(CopyTradingConnection.Options);
                // News and events are each asked for once, and a failure of either only leaves
                // that part out of the feed.
                RequestResult<JsonElement> news = await _connection.SendAsync("GetFeedNews", null, PublicCancellationToken.None);
                RequestResult<JsonElement> events = await _connection.SendAsync("GetFeedEvents", null, PublicCancellationToken.None);
                // Deferred: the AccountCreated items, and their Known lookups, are made only when
                // the merged list is built.
                IEnumerable<IBlotterItem> items = accounts.Select(AccountCreated);
                foreach (CIdTraderAccount account in accounts)
                {
                    // One request per account, one after another; an account whose request fails
                    // simply gets no deposit or withdrawal items.
                    RequestResult<JsonElement> transactions = await _connection.SendAsync("GetTransactions", new { accountId = account.CtidTraderAccountId }, PublicCancellationToken.None);
                    if (transactions.Succeed)
                    {
                        items = items.Concat(Funds(account, transactions.Response.GetProperty("transactions")));
                    }
                }

                if (events.Succeed)
                {
                    items = items.Concat(await _events.CreateAsync(events.Response.GetProperty("events"), accounts));
                }

                if (news.Succeed)
                {
                    items = items.Concat(news.Response.GetProperty("items").EnumerateArray().Select(News).ToList());
                }

                // Filtering comes after merging, so the topic check below also sees broker
                // messages the filter hides.
                List<IBlotterItem> all = items.Concat(_trades.Items).ToList();
                IBlotterFilter filter = _filterRepository.Filter;
                _items.Set(all.Where(i => IsShown(i, filter)).OrderByDescending(i => i.UtcItemTime).ToList());
                // Runs after publishing; IsShown already treats an unknown topic as on, so new
                // topics were shown in this load.
                await AddNewTopicsAsync(all, filter);
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, "The feed could not be loaded");
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// An event is shown unless its kind is switched off, its broker message topic is, it is of an account switched
        /// off, or it is a signal of a symbol whose alias is not chosen.
        /// </summary>
        public static bool IsShown(IBlotterItem item, IBlotterFilter filter)
        {
            long? traderLogin = TraderLoginOf(item);
            // The kind and account checks apply to every item; an item of no account has a null
            // login and passes the account check.
            if (filter.ExcludedTypes.Contains(item.ItemType) || traderLogin.HasValue && filter.DisabledAccounts.Any(a => a.TraderLogin == traderLogin))
            {
                return false;
            }

            switch (item)
            {
                case BrokerMessageNewsItem message when message.Topic != null:
                    // A topic missing from the filter counts as on: with switches {A: false},
                    // topic A is hidden and topic B is shown.
                    return !filter.BrokerMessages.TryGetValue(message.Topic, out bool isOn) || isOn;
                case ITargetBlotterItem target:
                    // The symbol model's alias is used, or the target's symbol name when there is
                    // no model; an empty alias list hides every such item.
                    return filter.TradingCentralAliases.Contains(target.SymbolModel?.TradingCentralAlias ?? target.TradingCentralTarget.SymbolName);
                case IAutochartistBlotterItem autochartist:
                    return filter.AutochartistAliases.Contains(autochartist.Autochartist.SymbolAlias);
                default:
                    return true;
            }
        }

        /// <summary>The login of the account the event is of; null for an event of no account.</summary>
        private static long? TraderLoginOf(IBlotterItem item)
        {
            switch (item)
            {
                case IAccountCreatedItem account:
                    return account.TraderLogin;
                case IDepositBlotterItem deposit:
                    return deposit.TraderAccount?.TraderLogin;
                case IWithdrawalBlotterItem withdrawal:
                    return withdrawal.TraderAccount?.TraderLogin;
                case IMarketOrderFilledBlotterItem filled:
                    return filled.EventInfo.TraderAccount?.TraderLogin;
                case IPendingOrderFilledBlotterItem pendingFilled:
                    return pendingFilled.EventInfo.TraderAccount?.TraderLogin;
                case IPositionModifiedBlotterItem modified:
                    return modified.EventInfo.TraderAccount?.TraderLogin;
                case IPositionClosedBlotterItem closed:
                    return closed.EventInfo.TraderAccount?.TraderLogin;
                case IOrderRejectedBlotterItem rejected:
                    return rejected.EventInfo.TraderAccount?.TraderLogin;
                case ICopyFollowingStartedBlotterItem started:
                    return started.EventInfo.SubTraderAccount?.TraderLogin;
                case ICopyFollowingStoppedBlotterItem stopped:
                    return stopped.EventInfo.SubTraderAccount?.TraderLogin;
                default:
                    return null;
            }
        }

        /// <summary>Topics of broker messages the filter has no switch for yet join it, switched on.</summary>
        private async Task AddNewTopicsAsync(IEnumerable<IBlotterItem> items, IBlotterFilter filter)
        {
            // Distinct keeps a topic carried by several messages from reaching ToDictionary twice,
            // which would throw on the duplicate key.
            string[] topics = items.OfType<BrokerMessageNewsItem>().Select(m => m.Topic)
                .Where(t => t != null && !filter.BrokerMessages.ContainsKey(t)).Distinct().ToArray();
            if (topics.Length > 0)
            {
                // The request carries every switch, the old ones with their values and the new
                // ones true; the new topics are known to be absent, so no keys clash.
                var switches = filter.BrokerMessages.Concat(topics.Select(t => new KeyValuePair<string, bool>(t, true))).ToDictionary(p => p.Key, p => p.Value);
                await _updateService.UpdateFilterAsync(new PartialUpdateFilterRequest(brokerMessages: switches), PublicCancellationToken.None);
            }
        }

        private IBlotterItem AccountCreated(CIdTraderAccount account)
        {
            // The account's registration timestamp becomes the item's time.
            var item = new AccountCreatedItem(account.CtidTraderAccountId, account.TraderRegistrationTimestamp, "AccountCreated",
                account.TraderLogin, account.IsLive, account.DepositCurrency, account.Leverage, account.AccountType);
            return Known(account.CtidTraderAccountId, item);
        }

        /// <summary>The account's deposits and withdrawals (oldest first from the server), each with the balance after it as the server booked it.</summary>
        private List<IBlotterItem> Funds(CIdTraderAccount account, JsonElement transactions)
        {
            var items = new List<IBlotterItem>();
            // The sequence number restarts for each account and follows the order the server
            // returns the transactions in.
            long number = 0;
            foreach (JsonElement transaction in transactions.EnumerateArray())
            {
                decimal amount = transaction.GetProperty("amount").GetDecimal();
                DateTime time = transaction.GetProperty("timeUtc").GetDateTime();
                // A missing or non-string comment gives a null note.
                string note = transaction.TryGetProperty("comment", out JsonElement comment) && comment.ValueKind == JsonValueKind.String ? comment.GetString() : null;
                decimal balance = transaction.GetProperty("balance").GetDecimal();
                number++;
                // Example: account 42's third transaction gets 42 × 100000 + 3 = 4200003.
                long id = account.CtidTraderAccountId * 100000 + number;
                // A zero amount counts as a deposit; a withdrawal stores the amount made positive,
                // so -50 becomes 50.
                IBlotterItem item = amount >= 0
                    ? new DepositBlotterItem(account, id, time, amount, note, balance)
                    : new WithdrawalBlotterItem(account, id, time, -amount, note, balance);
                items.Add(Known(id, item));
            }

            return items;
        }

        private IBlotterItem News(JsonElement news)
        {
            long id = news.GetProperty("id").GetInt64();
            DateTime time = news.GetProperty("utcTime").GetDateTime();
            string title = news.GetProperty("title").GetString();
            string html = news.GetProperty("html").GetString();
            string imageUrl = news.GetProperty("imageUrl").GetString();
            // Broker messages are built by FeedEventItems from the whole JSON item; other news
            // also reads a summary.
            IBlotterItem item = news.GetProperty("kind").GetString() == "BrokerMessage"
                ? _events.BrokerMessage(id, time, title, html, imageUrl, news)
                : new BlotterNewsItem(id, time, title, news.GetProperty("summary").GetString(), html, imageUrl);
            // Negated key: news id 5 becomes -5, so it does not share a key with an account whose
            // id is 5.
            return Known(-id, item);
        }

        private IBlotterItem Known(long key, IBlotterItem item)
        {
            // An item seen before keeps its object: it takes the new values through Update, and
            // the fresh object is dropped.
            if (_known.TryGetValue(key, out IBlotterItem known))
            {
                known.Update(item);
                return known;
            }

            _known[key] = item;
            return item;
        }

        private sealed class FeedItems : RepositoryItemsCollection<IBlotterItem>
        {
            public void Set(IEnumerable<IBlotterItem> items)
            {
                Reset(items);
            }
        }

        private sealed class FlagValueSource : AbstractValueSource<bool>, IValueSource<bool>
        {
            private bool _value;

            public override bool Value => _value;

            public void Set(bool value)
            {
                // Invalidate runs only on a real change, so setting the same value notifies no
                // one.
                if (_value != value)
                {
                    _value = value;
                    Invalidate();
                }
            }

            public void Dispose()
            {
            }
        }
    }
}
