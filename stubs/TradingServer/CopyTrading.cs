// Stand-in for the broker's copy trading service: the strategies anyone can copy, their trading, and each user's copyings, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class CopyTrading
    {
        private readonly UserDirectory _users;
        private readonly List<JsonObject> _strategies = new List<JsonObject>
        {
            Strategy(1001, "Steady Trend", false, 0.2m, 0.02m, 100, 38.5m, 412, 1250000m, 420, 100m, 10m),
            Strategy(1002, "Scalper EURUSD", true, 0.3m, 0m, 200, 12.1m, 57, 96000m, 75, 500m, 25m),
            Strategy(1003, "Gold Swing", false, 0m, 0m, 50, 64.9m, 1290, 3100000m, 200, 1000m, 0m),
            Strategy(1004, "Calm Carry", true, 0m, 0m, 30, -4.2m, 18, 21000m, 25, 50m, 0m)
        };
        private readonly Dictionary<long, CopyStrategyBook> _books;
        private readonly Dictionary<long, List<Copying>> _copyings = new Dictionary<long, List<Copying>>();
        private readonly HashSet<long> _statementsByEmail = new HashSet<long>();
        private long _nextCopyingId = 9000001;

        public CopyTrading(UserDirectory users, Market market)
        {
            _users = users;
            _books = new Dictionary<long, CopyStrategyBook>
            {
                [1001] = new CopyStrategyBook(market, 1001, 10000m, ("EURUSD", 100000), ("GBPUSD", 100000), ("USDJPY", 100000)),
                [1002] = new CopyStrategyBook(market, 1002, 5000m, ("EURUSD", 200000)),
                [1003] = new CopyStrategyBook(market, 1003, 25000m, ("XAUUSD", 1000)),
                [1004] = new CopyStrategyBook(market, 1004, 8000m, ("USDCAD", 50000), ("USDCHF", 50000))
            };
        }

        public JsonObject GetStrategyProviders()
        {
            return new JsonObject { ["strategyProviders"] = new JsonArray(_strategies.Select(s => (JsonNode)s.DeepClone()).ToArray()) };
        }

        /// <summary>The strategy's daily return since it started, in percent, ending at its all-time ROI.</summary>
        public JsonObject GetStrategyRoi(long strategyId)
        {
            JsonObject strategy = _strategies.FirstOrDefault(s => (long)s["id"] == strategyId)
                ?? throw new RequestFailedException("StrategyNotFound", "No such strategy");
            double allTimeRoi = (double)(decimal)strategy["allTimeRoi"];
            DateTime today = DateTime.UtcNow.Date;
            int age = (today - ((DateTime)strategy["creationTime"]).Date).Days;
            var points = new JsonArray();
            for (int day = 0; day <= age; day++)
            {
                double share = day / (double)age;
                double wave = Math.Sin(day / 9.0 + strategyId) * 3 * Math.Sin(Math.PI * share);
                points.Add(new JsonObject
                {
                    ["dateTime"] = today.AddDays(day - age),
                    ["roi"] = Math.Round(allTimeRoi * share + wave, 2)
                });
            }

            return new JsonObject { ["points"] = points };
        }

        /// <summary>The strategy's open positions at the market's prices, its closed deals (newest first), its balance and equity.</summary>
        public JsonObject GetStrategyTrading(long strategyId)
        {
            if (!_books.TryGetValue(strategyId, out CopyStrategyBook book))
            {
                throw new RequestFailedException("StrategyNotFound", "No such strategy");
            }

            lock (_copyings)
            {
                Advance();
                return book.Describe();
            }
        }

        public JsonObject GetFollowers(string authToken)
        {
            lock (_copyings)
            {
                Advance();
                return new JsonObject { ["followers"] = new JsonArray(CopyingsOf(authToken).Select(c => (JsonNode)c.Describe()).ToArray()) };
            }
        }

        /// <summary>
        /// A copying's history: its equity at each moment the server looked at it, with the amount moved in (or out, when negative)
        /// at that moment, oldest first; and its deals, the strategy's deals closed while it ran, in its share, newest first.
        /// </summary>
        public JsonObject GetFollowerHistory(string authToken, long followerId)
        {
            lock (_copyings)
            {
                Advance();
                Copying copying = Find(authToken, followerId);
                return new JsonObject
                {
                    ["points"] = new JsonArray(copying.History.Select(p => (JsonNode)p.DeepClone()).ToArray()),
                    ["deals"] = new JsonArray(copying.Deals.Select(d => (JsonNode)d.DeepClone()).ToArray())
                };
            }
        }

        /// <summary>How many copyings of the strategy run now, of all users.</summary>
        public int RunningCopyings(long strategyId)
        {
            lock (_copyings)
            {
                return _copyings.Values.Sum(copyings => copyings.Count(c => c.StrategyId == strategyId && !c.IsStopped));
            }
        }

        public JsonObject StartCopying(string authToken, long strategyId, long accountId, decimal deposit, decimal equityStopLoss)
        {
            JsonObject strategy = _strategies.FirstOrDefault(s => (long)s["id"] == strategyId)
                ?? throw new RequestFailedException("StrategyNotFound", "No such strategy");
            CheckAmount(deposit);
            if (deposit < (decimal)strategy["minInvestment"])
            {
                throw new RequestFailedException("BelowMinInvestment", $"The strategy's minimum investment is {(decimal)strategy["minInvestment"]:0.00} USD");
            }

            lock (_copyings)
            {
                Advance();
                List<Copying> copyings = CopyingsOf(authToken);
                if (copyings.Any(c => c.StrategyId == strategyId && c.AccountId == accountId && !c.IsStopped))
                {
                    throw new RequestFailedException("AlreadyCopied", "This account already copies the strategy");
                }

                var copying = new Copying(_nextCopyingId, strategyId, accountId, _books[strategyId]);
                copying.Move(deposit);
                copying.EquityStopLoss = ThresholdOrNull(equityStopLoss, copying);
                _users.MoveCopyFunds(authToken, accountId, deposit);
                _nextCopyingId++;
                copyings.Add(copying);
                return new JsonObject { ["followerId"] = copying.Id };
            }
        }

        public void StopCopying(string authToken, long followerId)
        {
            lock (_copyings)
            {
                Advance();
                Copying copying = Find(authToken, followerId);
                if (!copying.IsStopped)
                {
                    decimal equity = copying.Equity;
                    _users.MoveCopyFunds(authToken, copying.AccountId, -equity);
                    copying.Move(-equity);
                    copying.IsStopped = true;
                }
            }
        }

        public void RestartCopying(string authToken, long followerId, long accountId, decimal equityStopLoss)
        {
            lock (_copyings)
            {
                Copying copying = Find(authToken, followerId);
                if (!copying.IsStopped)
                {
                    throw new RequestFailedException("NotStopped", "The copying is running");
                }

                copying.AccountId = accountId;
                copying.IsStopped = false;
                copying.EquityStopLoss = null;
            }
        }

        /// <summary>Moves an amount from the parent account into the copying (a negative amount takes it back).</summary>
        public void ChangeFunds(string authToken, long followerId, decimal amount)
        {
            CheckAmount(System.Math.Abs(amount));
            lock (_copyings)
            {
                Advance();
                Copying copying = Find(authToken, followerId);
                if (copying.IsStopped || -amount > copying.Equity)
                {
                    throw new RequestFailedException("NotEnoughMoney", "The amount is more than the copying holds");
                }

                _users.MoveCopyFunds(authToken, copying.AccountId, amount);
                copying.Move(amount);
            }
        }

        public JsonObject SetEquityStopLoss(string authToken, long followerId, decimal? threshold)
        {
            lock (_copyings)
            {
                Advance();
                Copying copying = Find(authToken, followerId);
                if (threshold >= copying.Equity || threshold < 0)
                {
                    throw new RequestFailedException("ThresholdTooHigh", "The equity stop loss must be below the equity");
                }

                copying.EquityStopLoss = threshold > 0 ? threshold : null;
                return new JsonObject { ["equityStopLoss"] = copying.EquityStopLoss };
            }
        }

        /// <summary>Whether the statements of the user's copying accounts are e-mailed (one switch for all of them).</summary>
        public JsonObject SetEmailStatements(string authToken, bool enabled)
        {
            lock (_copyings)
            {
                long userId = _users.UserIdOf(authToken);
                if (enabled)
                {
                    _statementsByEmail.Add(userId);
                }
                else
                {
                    _statementsByEmail.Remove(userId);
                }

                return new JsonObject { ["enabled"] = enabled };
            }
        }

        public JsonObject GetEmailStatements(string authToken)
        {
            lock (_copyings)
            {
                return new JsonObject { ["enabled"] = _statementsByEmail.Contains(_users.UserIdOf(authToken)) };
            }
        }

        /// <summary>
        /// Moves the strategies' trading on to the market's quotes: each deal a strategy closes is copied into its running
        /// copyings, and each running copying notes its equity.
        /// </summary>
        private void Advance()
        {
            List<Copying> running = _copyings.Values.SelectMany(copyings => copyings).Where(c => !c.IsStopped).ToList();
            foreach (KeyValuePair<long, CopyStrategyBook> book in _books)
            {
                book.Value.Advance(deal => running.Where(c => c.StrategyId == book.Key).ToList().ForEach(c => c.Copy(deal)));
            }

            running.ForEach(c => c.Sample());
        }

        private static decimal? ThresholdOrNull(decimal threshold, Copying copying)
        {
            if (threshold >= copying.Equity || threshold < 0)
            {
                throw new RequestFailedException("ThresholdTooHigh", "The equity stop loss must be below the deposit");
            }

            return threshold > 0 ? threshold : (decimal?)null;
        }

        private static void CheckAmount(decimal amount)
        {
            if (amount <= 0 || decimal.Round(amount, 2) != amount)
            {
                throw new RequestFailedException("InvalidAmount", "Enter an amount above zero with at most two decimals");
            }
        }

        private Copying Find(string authToken, long followerId)
        {
            return CopyingsOf(authToken).FirstOrDefault(c => c.Id == followerId)
                ?? throw new RequestFailedException("FollowerNotFound", "No such copying");
        }

        private List<Copying> CopyingsOf(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            if (!_copyings.TryGetValue(userId, out List<Copying> copyings))
            {
                _copyings[userId] = copyings = new List<Copying>();
            }

            return copyings;
        }

        /// <param name="ageDays">How many days ago the strategy started.</param>
        /// <param name="minInvestment">The least amount a copying may start with, in the strategy's deposit currency (US dollars).</param>
        /// <param name="volumeFee">What a copier pays the provider per million US dollars of volume copied.</param>
        private static JsonObject Strategy(long id, string name, bool isLive, decimal performanceFee, decimal managementFee, int leverage, decimal allTimeRoi, int followersCount,
            decimal fundsInManagement, int ageDays, decimal minInvestment, decimal volumeFee)
        {
            return new JsonObject
            {
                ["id"] = id,
                ["name"] = name,
                ["brokerName"] = "Elronex",
                ["isStarted"] = true,
                ["isFree"] = performanceFee == 0 && managementFee == 0 && volumeFee == 0,
                ["performanceFee"] = performanceFee,
                ["managementFee"] = managementFee,
                ["isIsolated"] = false,
                ["isLive"] = isLive,
                ["leverage"] = leverage,
                ["allTimeRoi"] = allTimeRoi,
                ["followersCount"] = followersCount,
                ["fundsInManagement"] = fundsInManagement,
                ["creationTime"] = DateTime.UtcNow.Date.AddDays(-ageDays),
                ["minInvestment"] = minInvestment,
                ["minInvestmentInUsd"] = minInvestment,
                ["volumeFee"] = volumeFee,
                ["depositCurrency"] = "USD",
                ["traderLogin"] = id + 500000,
                ["plantId"] = "elronex",
                ["environment"] = isLive ? "live" : "demo"
            };
        }

        /// <summary>
        /// A copying holds a share of its strategy's equity, so its equity follows the strategy's P&amp;L in proportion to what
        /// it invested: money moved in buys share at the strategy's equity of that moment, money moved out sells it.
        /// </summary>
        private sealed class Copying
        {
            private readonly CopyStrategyBook _book;
            private decimal _share;

            public Copying(long id, long strategyId, long accountId, CopyStrategyBook book)
            {
                Id = id;
                StrategyId = strategyId;
                AccountId = accountId;
                _book = book;
            }

            public long Id { get; }

            public long StrategyId { get; }

            public long AccountId { get; set; }

            public decimal Equity => Math.Round(_share * _book.Equity, 2);

            public decimal? EquityStopLoss { get; set; }

            public bool IsStopped { get; set; }

            public List<JsonObject> History { get; } = new List<JsonObject>();

            public List<JsonObject> Deals { get; } = new List<JsonObject>();

            /// <summary>Moves an amount into the copying (out of it when negative), noting its equity before the move.</summary>
            public void Move(decimal amount)
            {
                decimal equity = Equity;
                History.Add(new JsonObject { ["dateTime"] = DateTime.UtcNow, ["equity"] = equity, ["transfer"] = amount });
                _share = equity + amount <= 0 ? 0 : _share + amount / _book.Equity;
            }

            /// <summary>Notes the equity, at most once a second.</summary>
            public void Sample()
            {
                if ((DateTime)History[History.Count - 1]["dateTime"] <= DateTime.UtcNow.AddSeconds(-1))
                {
                    History.Add(new JsonObject { ["dateTime"] = DateTime.UtcNow, ["equity"] = Equity, ["transfer"] = 0m });
                }
            }

            /// <summary>Takes the copying's share of a deal its strategy closed.</summary>
            public void Copy(JsonObject deal)
            {
                if (_share > 0)
                {
                    JsonObject copied = (JsonObject)deal.DeepClone();
                    copied["size"] = Math.Round((int)deal["size"] * _share);
                    copied["netPL"] = Math.Round((decimal)deal["netPL"] * _share, 2);
                    Deals.Insert(0, copied);
                }
            }

            public JsonObject Describe()
            {
                return new JsonObject
                {
                    ["id"] = Id,
                    ["strategyProviderId"] = StrategyId,
                    ["parentAccountId"] = AccountId,
                    ["equity"] = Equity,
                    ["equityStopLoss"] = EquityStopLoss,
                    ["isStopped"] = IsStopped
                };
            }
        }
    }
}
