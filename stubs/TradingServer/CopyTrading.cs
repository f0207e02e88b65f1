// Stand-in for the broker's copy trading service: the strategies anyone can copy and each user's copyings, in memory.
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
            Strategy(1001, "Steady Trend", false, 0.2m, 0.02m, 100, 38.5m, 412, 1250000m),
            Strategy(1002, "Scalper EURUSD", true, 0.3m, 0m, 200, 12.1m, 57, 96000m),
            Strategy(1003, "Gold Swing", false, 0m, 0m, 50, 64.9m, 1290, 3100000m),
            Strategy(1004, "Calm Carry", true, 0m, 0m, 30, -4.2m, 18, 21000m)
        };
        private readonly Dictionary<long, List<Copying>> _copyings = new Dictionary<long, List<Copying>>();
        private readonly HashSet<long> _statementsByEmail = new HashSet<long>();
        private long _nextCopyingId = 9000001;

        public CopyTrading(UserDirectory users)
        {
            _users = users;
        }

        public JsonObject GetStrategyProviders()
        {
            return new JsonObject { ["strategyProviders"] = new JsonArray(_strategies.Select(s => (JsonNode)s.DeepClone()).ToArray()) };
        }

        /// <summary>The strategy's daily return since it started a year ago, in percent, ending at its all-time ROI.</summary>
        public JsonObject GetStrategyRoi(long strategyId)
        {
            JsonObject strategy = _strategies.FirstOrDefault(s => (long)s["id"] == strategyId)
                ?? throw new RequestFailedException("StrategyNotFound", "No such strategy");
            double allTimeRoi = (double)(decimal)strategy["allTimeRoi"];
            DateTime today = DateTime.UtcNow.Date;
            var points = new JsonArray();
            for (int day = 0; day <= 365; day++)
            {
                double share = day / 365.0;
                double wave = Math.Sin(day / 9.0 + strategyId) * 3 * Math.Sin(Math.PI * share);
                points.Add(new JsonObject
                {
                    ["dateTime"] = today.AddDays(day - 365),
                    ["roi"] = Math.Round(allTimeRoi * share + wave, 2)
                });
            }

            return new JsonObject { ["points"] = points };
        }

        /// <summary>The strategy's open positions and its last closed deals, the same on every ask.</summary>
        public JsonObject GetStrategyTrading(long strategyId)
        {
            if (_strategies.All(s => (long)s["id"] != strategyId))
            {
                throw new RequestFailedException("StrategyNotFound", "No such strategy");
            }

            string[] symbols = { "EURUSD", "GBPUSD", "USDJPY", "XAUUSD", "US500" };
            var random = new Random((int)strategyId);
            DateTime now = DateTime.UtcNow;
            var positions = new JsonArray();
            for (int i = 0; i < 3; i++)
            {
                positions.Add(new JsonObject
                {
                    ["symbolName"] = symbols[random.Next(symbols.Length)],
                    ["tradeSide"] = random.Next(2) == 0 ? "Buy" : "Sell",
                    ["volume"] = random.Next(1, 20) * 1000,
                    ["entryPrice"] = Math.Round(1 + random.NextDouble(), 5),
                    ["profit"] = Math.Round(random.NextDouble() * 400 - 150, 2),
                    ["openTime"] = now.AddHours(-random.Next(1, 240))
                });
            }

            var deals = new JsonArray();
            DateTime closing = now;
            for (int i = 0; i < 12; i++)
            {
                closing = closing.AddHours(-random.Next(2, 48));
                deals.Add(new JsonObject
                {
                    ["symbolName"] = symbols[random.Next(symbols.Length)],
                    ["side"] = random.Next(2) == 0 ? "Buy" : "Sell",
                    ["size"] = random.Next(1, 20) * 1000,
                    ["netPL"] = Math.Round(random.NextDouble() * 500 - 200, 2),
                    ["openingTime"] = closing.AddHours(-random.Next(1, 72)),
                    ["closingTime"] = closing
                });
            }

            return new JsonObject { ["positions"] = positions, ["deals"] = deals };
        }

        public JsonObject GetFollowers(string authToken)
        {
            lock (_copyings)
            {
                return new JsonObject { ["followers"] = new JsonArray(CopyingsOf(authToken).Select(c => (JsonNode)c.Describe()).ToArray()) };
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
            if (_strategies.All(s => (long)s["id"] != strategyId))
            {
                throw new RequestFailedException("StrategyNotFound", "No such strategy");
            }

            CheckAmount(deposit);
            lock (_copyings)
            {
                List<Copying> copyings = CopyingsOf(authToken);
                if (copyings.Any(c => c.StrategyId == strategyId && c.AccountId == accountId && !c.IsStopped))
                {
                    throw new RequestFailedException("AlreadyCopied", "This account already copies the strategy");
                }

                var copying = new Copying(_nextCopyingId, strategyId, accountId) { Equity = deposit };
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
                Copying copying = Find(authToken, followerId);
                if (!copying.IsStopped)
                {
                    _users.MoveCopyFunds(authToken, copying.AccountId, -copying.Equity);
                    copying.Equity = 0;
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
                Copying copying = Find(authToken, followerId);
                if (copying.IsStopped || -amount > copying.Equity)
                {
                    throw new RequestFailedException("NotEnoughMoney", "The amount is more than the copying holds");
                }

                _users.MoveCopyFunds(authToken, copying.AccountId, amount);
                copying.Equity += amount;
            }
        }

        public JsonObject SetEquityStopLoss(string authToken, long followerId, decimal? threshold)
        {
            lock (_copyings)
            {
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

        private static JsonObject Strategy(long id, string name, bool isLive, decimal performanceFee, decimal managementFee, int leverage, decimal allTimeRoi, int followersCount, decimal fundsInManagement)
        {
            return new JsonObject
            {
                ["id"] = id,
                ["name"] = name,
                ["brokerName"] = "Elronex",
                ["isStarted"] = true,
                ["isFree"] = performanceFee == 0 && managementFee == 0,
                ["performanceFee"] = performanceFee,
                ["managementFee"] = managementFee,
                ["isIsolated"] = false,
                ["isLive"] = isLive,
                ["leverage"] = leverage,
                ["allTimeRoi"] = allTimeRoi,
                ["followersCount"] = followersCount,
                ["fundsInManagement"] = fundsInManagement,
                ["depositCurrency"] = "USD",
                ["traderLogin"] = id + 500000,
                ["plantId"] = "elronex",
                ["environment"] = isLive ? "live" : "demo"
            };
        }

        private sealed class Copying
        {
            public Copying(long id, long strategyId, long accountId)
            {
                Id = id;
                StrategyId = strategyId;
                AccountId = accountId;
            }

            public long Id { get; }

            public long StrategyId { get; }

            public long AccountId { get; set; }

            public decimal Equity { get; set; }

            public decimal? EquityStopLoss { get; set; }

            public bool IsStopped { get; set; }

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
