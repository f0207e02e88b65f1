// Stand-in for the broker's partner (introducing broker) program: a partner's referrals, their rewarded deals and the reward transactions, in memory.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace TradingServer
{
    /// <summary>
    /// Every user starts with the same small book of three referrals (their logins follow the user's id), so the partner
    /// center has something to show; requests to become a partner are remembered once per user.
    /// </summary>
    public sealed class PartnerProgram
    {
        private const decimal RewardPerLot = 2.5m;

        private static readonly string[] Symbols = { "EURUSD", "GBPUSD", "XAUUSD" };

        private readonly HashSet<long> _requests = new HashSet<long>();

        public JsonObject GetReferrals(long userId)
        {
            var referrals = new JsonArray();
            for (int i = 0; i < Symbols.Length; i++)
            {
                decimal volume = 150000m * (i + 1);
                referrals.Add(new JsonObject
                {
                    ["login"] = ReferralLogin(userId, i),
                    ["monthlyVolumeInUsd"] = volume,
                    ["groupMonthlyVolumeInUsd"] = volume * 2
                });
            }

            return new JsonObject { ["referrals"] = referrals };
        }

        public JsonObject GetDeals(long userId)
        {
            var deals = new JsonArray();
            DateTime today = DateTime.UtcNow.Date;
            for (int i = 0; i < Symbols.Length * 2; i++)
            {
                decimal lots = 0.5m * (i % 3 + 1);
                deals.Add(new JsonObject
                {
                    ["executionTime"] = today.AddHours(-6 * i - 1),
                    ["account"] = ReferralLogin(userId, i % Symbols.Length),
                    ["volume"] = lots * 100000m,
                    ["reward"] = lots * RewardPerLot,
                    ["symbolName"] = Symbols[i % Symbols.Length]
                });
            }

            return new JsonObject { ["deals"] = deals };
        }

        /// <summary>One reward payment a day for the last week, the sum of that day's deals' rewards.</summary>
        public JsonObject GetTransactions(long userId)
        {
            var transactions = new JsonArray();
            DateTime today = DateTime.UtcNow.Date;
            for (int day = 0; day < 7; day++)
            {
                transactions.Add(new JsonObject
                {
                    ["transactionId"] = userId * 100 + day,
                    ["changeBalanceDateTime"] = today.AddDays(-day - 1).AddHours(23),
                    ["transactionType"] = "IB commission",
                    ["amount"] = RewardPerLot * (day % 3 + 1),
                    ["currency"] = "USD",
                    ["note"] = "Partner reward"
                });
            }

            return new JsonObject { ["transactions"] = transactions };
        }

        public void RequestPartnership(long userId)
        {
            lock (_requests)
            {
                if (!_requests.Add(userId))
                {
                    throw new RequestFailedException("AlreadyRequested", "Your request to become a partner is already being reviewed");
                }
            }
        }

        private static int ReferralLogin(long userId, int index) => (int)(userId % 100000) * 10 + index + 1;
    }
}
