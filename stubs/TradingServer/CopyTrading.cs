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
            Strategy(1001, "Steady Trend", false, 0.2m, 0.02m, 100, 38.5m, 412, 1530, 1250000m, 420, 100m, 10m),
            Strategy(1002, "Scalper EURUSD", true, 0.3m, 0m, 200, 12.1m, 57, 210, 96000m, 75, 500m, 25m),
            Strategy(1003, "Gold Swing", false, 0m, 0m, 50, 64.9m, 1290, 3870, 3100000m, 200, 1000m, 0m),
            Strategy(1004, "Calm Carry", true, 0m, 0m, 30, -4.2m, 18, 44, 21000m, 25, 50m, 0m)
        };
        private readonly Dictionary<long, CopyStrategyBook> _books;
        private readonly Dictionary<long, List<Copying>> _copyings = new Dictionary<long, List<Copying>>();
        private readonly HashSet<long> _statementsByEmail = new HashSet<long>();
        private readonly Dictionary<long, List<long>> _favorites = new Dictionary<long, List<long>>();
        private long _nextCopyingId = 9000001;

        public CopyTrading(UserDirectory users, Market market)
        {
            _users = users;
            _books = new Dictionary<long, CopyStrategyBook>
            {
                [1001] = new CopyStrategyBook(market, 1001, 10000m, 10m, ("EURUSD", 100000), ("GBPUSD", 100000), ("USDJPY", 100000)),
                [1002] = new CopyStrategyBook(market, 1002, 5000m, 25m, ("EURUSD", 200000)),
                [1003] = new CopyStrategyBook(market, 1003, 25000m, 0m, ("XAUUSD", 1000)),
                [1004] = new CopyStrategyBook(market, 1004, 8000m, 0m, ("USDCAD", 50000), ("USDCHF", 50000))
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
            JsonObject strategy = CheckInvestment(strategyId, deposit);
            lock (_copyings)
            {
                Advance();
                List<Copying> copyings = CopyingsOf(authToken);
                if (copyings.Any(c => c.StrategyId == strategyId && c.AccountId == accountId && !c.IsStopped))
                {
                    throw new RequestFailedException("AlreadyCopied", "This account already copies the strategy");
                }

                var copying = new Copying(_nextCopyingId, strategyId, accountId, _books[strategyId], (decimal)strategy["performanceFee"], (decimal)strategy["managementFee"]);
                copying.Move(deposit);
                copying.EquityStopLoss = ThresholdOrNull(equityStopLoss, copying);
                _users.MoveCopyFunds(_users.UserIdOf(authToken), accountId, deposit);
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
                    Stop(_users.UserIdOf(authToken), copying);
                }
            }
        }

        /// <summary>Starts a stopped copying again from the account with the deposit, which must reach the strategy's minimum investment.</summary>
        public void RestartCopying(string authToken, long followerId, long accountId, decimal deposit, decimal equityStopLoss)
        {
            lock (_copyings)
            {
                Advance();
                Copying copying = Find(authToken, followerId);
                if (!copying.IsStopped)
                {
                    throw new RequestFailedException("NotStopped", "The copying is running");
                }

                CheckInvestment(copying.StrategyId, deposit);
                _users.MoveCopyFunds(_users.UserIdOf(authToken), accountId, deposit);
                copying.Move(deposit);
                copying.AccountId = accountId;
                copying.IsStopped = false;
                copying.EquityStopLoss = null;
            }
        }

        /// <summary>
        /// Moves an amount from the parent account into the copying (a negative amount takes it back, less the fees it is
        /// charged).
        /// </summary>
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

                if (amount > 0)
                {
                    CheckEquity(_books[copying.StrategyId]);
                }

                (decimal performance, decimal management) = copying.FeesOn(-amount);
                _users.MoveCopyFunds(_users.UserIdOf(authToken), copying.AccountId, amount + performance + management);
                copying.Move(amount);
            }
        }

        /// <summary>The performance and management fees a withdrawal of the amount from the copying would be charged.</summary>
        public JsonObject GetCopyingFees(string authToken, long followerId, decimal amount)
        {
            lock (_copyings)
            {
                Advance();
                (decimal performance, decimal management) = Find(authToken, followerId).FeesOn(amount);
                return new JsonObject { ["performanceFee"] = performance, ["managementFee"] = management };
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

        /// <summary>The ids of the strategies the user marked as favourite, in the order they were marked.</summary>
        public JsonObject GetFavoriteStrategies(string authToken)
        {
            lock (_copyings)
            {
                return new JsonObject { ["strategyProviderIds"] = new JsonArray(FavoritesOf(authToken).Select(id => (JsonNode)id).ToArray()) };
            }
        }

        public JsonObject SetFavoriteStrategy(string authToken, long strategyId, bool isFavorite)
        {
            lock (_copyings)
            {
                List<long> favorites = FavoritesOf(authToken);
                favorites.Remove(strategyId);
                if (isFavorite)
                {
                    favorites.Add(_strategies.Any(s => (long)s["id"] == strategyId) ? strategyId : throw new RequestFailedException("StrategyNotFound", "No such strategy"));
                }

                return GetFavoriteStrategies(authToken);
            }
        }

        /// <summary>
        /// Moves the strategies' trading on to the market's quotes: each deal a strategy closes is copied into its running
        /// copyings, each running copying notes its equity, and one whose equity fell to its equity stop loss is stopped.
        /// </summary>
        private void Advance()
        {
            List<Copying> running = _copyings.Values.SelectMany(copyings => copyings).Where(c => !c.IsStopped).ToList();
            foreach (KeyValuePair<long, CopyStrategyBook> book in _books)
            {
                book.Value.Advance(deal => running.Where(c => c.StrategyId == book.Key).ToList().ForEach(c => c.Copy(deal)));
            }

            running.ForEach(c => c.Sample());
            foreach (KeyValuePair<long, List<Copying>> user in _copyings)
            {
                foreach (Copying copying in user.Value.Where(c => !c.IsStopped && c.Equity <= c.EquityStopLoss))
                {
                    Stop(user.Key, copying);
                }
            }
        }

        /// <summary>Moves the copying's equity, less the fees it is charged, back to its parent account and stops it.</summary>
        private void Stop(long userId, Copying copying)
        {
            decimal equity = copying.Equity;
            (decimal performance, decimal management) = copying.FeesOn(equity);
            _users.MoveCopyFunds(userId, copying.AccountId, performance + management - equity);
            copying.Move(-equity);
            copying.IsStopped = true;
        }

        /// <summary>Refuses a deposit that is no amount, is below the strategy's minimum investment, or buys no share of a strategy with no equity.</summary>
        private JsonObject CheckInvestment(long strategyId, decimal deposit)
        {
            JsonObject strategy = _strategies.FirstOrDefault(s => (long)s["id"] == strategyId)
                ?? throw new RequestFailedException("StrategyNotFound", "No such strategy");
            CheckAmount(deposit);
            if (deposit < (decimal)strategy["minInvestment"])
            {
                throw new RequestFailedException("BelowMinInvestment", $"The strategy's minimum investment is {(decimal)strategy["minInvestment"]:0.00} USD");
            }

            CheckEquity(_books[strategyId]);
            return strategy;
        }

        /// <summary>A copying's share is bought at the strategy's equity, so none is sold while the strategy has none.</summary>
        private static void CheckEquity(CopyStrategyBook book)
        {
            if (book.Equity <= 0)
            {
                throw new RequestFailedException("StrategyOutOfFunds", "The strategy has no equity to invest in");
            }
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

        private List<long> FavoritesOf(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            if (!_favorites.TryGetValue(userId, out List<long> favorites))
            {
                _favorites[userId] = favorites = new List<long>();
            }

            return favorites;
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

        /// <param name="allTimeFollowersCount">How many copiers the strategy has had since it started.</param>
        /// <param name="ageDays">How many days ago the strategy started.</param>
        /// <param name="minInvestment">The least amount a copying may start with, in the strategy's deposit currency (US dollars).</param>
        /// <param name="volumeFee">What a copier pays the provider per million US dollars of volume copied.</param>
        private static JsonObject Strategy(long id, string name, bool isLive, decimal performanceFee, decimal managementFee, int leverage, decimal allTimeRoi, int followersCount,
            int allTimeFollowersCount, decimal fundsInManagement, int ageDays, decimal minInvestment, decimal volumeFee)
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
                ["allTimeFollowersCount"] = allTimeFollowersCount,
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
        /// it invested: money moved in buys share at the strategy's equity of that moment, money moved out sells it. It pays
        /// the strategy's fees: the volume fee on each deal copied, and, on money moved out, the performance fee on the profit
        /// above its high-water mark (what was moved in, lessened in proportion as money is moved out) and the management fee
        /// accrued on its equity, each in the part of the copying that leaves.
        /// </summary>
        private sealed class Copying
        {
            private readonly CopyStrategyBook _book;
            private readonly decimal _performanceFee;
            private readonly decimal _managementFee;
            private decimal _share;
            private decimal _highWaterMark;
            private decimal _managementFeeDue;
            private DateTime _accruedUntil = DateTime.UtcNow;

            /// <param name="performanceFee">The share of the new profit the provider takes, as a rate.</param>
            /// <param name="managementFee">The yearly share of the equity the provider takes, as a rate.</param>
            public Copying(long id, long strategyId, long accountId, CopyStrategyBook book, decimal performanceFee, decimal managementFee)
            {
                Id = id;
                StrategyId = strategyId;
                AccountId = accountId;
                _book = book;
                _performanceFee = performanceFee;
                _managementFee = managementFee;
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
                Accrue();
                decimal equity = Equity;
                History.Add(new JsonObject { ["dateTime"] = DateTime.UtcNow, ["equity"] = equity, ["transfer"] = amount });
                decimal kept = amount < 0 && equity > 0 ? Math.Max(0, 1 + amount / equity) : 1;
                _highWaterMark = _highWaterMark * kept + Math.Max(0, amount);
                _managementFeeDue *= kept;
                _share = equity + amount <= 0 ? 0 : _share + amount / _book.Equity;
            }

            /// <summary>The performance and management fees charged on moving the amount out, in US dollars.</summary>
            public (decimal Performance, decimal Management) FeesOn(decimal amount)
            {
                decimal equity = Equity;
                decimal part = equity > 0 ? Math.Min(1, Math.Max(0, amount) / equity) : 0;
                return (Math.Round(Math.Max(0, equity - _highWaterMark) * part * _performanceFee, 2), Math.Round(_managementFeeDue * part, 2));
            }

            /// <summary>Notes the equity, at most once a second.</summary>
            public void Sample()
            {
                Accrue();
                if ((DateTime)History[History.Count - 1]["dateTime"] <= DateTime.UtcNow.AddSeconds(-1))
                {
                    History.Add(new JsonObject { ["dateTime"] = DateTime.UtcNow, ["equity"] = Equity, ["transfer"] = 0m });
                }
            }

            /// <summary>Takes the copying's share of a deal its strategy closed, and pays its volume fee out of the copying.</summary>
            public void Copy(JsonObject deal)
            {
                if (_share > 0)
                {
                    JsonObject copied = (JsonObject)deal.DeepClone();
                    decimal size = Math.Round((int)deal["size"] * _share);
                    decimal fee = _book.VolumeFee(size, (decimal)deal["baseToUsdConversionRate"]);
                    copied["size"] = size;
                    copied["commission"] = -fee;
                    copied["netPL"] = Math.Round((decimal)deal["netPL"] * _share, 2) - fee;
                    Deals.Insert(0, copied);
                    _share = _book.Equity > 0 ? Math.Max(0, _share - fee / _book.Equity) : _share;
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

            /// <summary>Adds the management fee on the equity since the last time.</summary>
            private void Accrue()
            {
                DateTime now = DateTime.UtcNow;
                _managementFeeDue += Math.Max(0, Equity) * _managementFee * (decimal)(now - _accruedUntil).TotalDays / 365;
                _accruedUntil = now;
            }
        }
    }
}
