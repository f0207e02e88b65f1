// Stand-in for the broker's partner (introducing broker) program: who is a partner, the users each partner brought (those who signed
// up through his referral link), their deals and the partner's commissions from them, in memory. The partners are the users the
// setting MIRINEX_PARTNERS names by e-mail (comma-separated); another user's request to become one stays under review.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    /// <summary>
    /// A partner is served only his own referrals, their deals (each closed deal the trading server books for them) and one
    /// commission for each deal; anyone else is served none.
    /// </summary>
    public sealed class PartnerProgram
    {
        private const decimal RewardPerLot = 2.5m;
        private const decimal LotSize = 100000m;

        private readonly Market _market;
        private readonly UserDirectory _users;
        private readonly string[] _partnerEmails;
        private readonly Dictionary<long, Member> _members = new Dictionary<long, Member>();
        private readonly HashSet<long> _requests = new HashSet<long>();
        private long _lastTransactionId;

        public PartnerProgram(Market market, UserDirectory users, string partnerEmails)
        {
            _market = market;
            _users = users;
            _partnerEmails = (partnerEmails ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        public static PartnerProgram FromSettings(Market market, UserDirectory users) => new PartnerProgram(market, users, Environment.GetEnvironmentVariable("MIRINEX_PARTNERS"));

        /// <summary>Notes a new user (the session the sign-up answered) and the user whose referral link brought him, if any.</summary>
        public void SignedUp(JsonObject session, long? referrerId)
        {
            lock (_members)
            {
                long userId = (long)session["userId"];
                _members.TryAdd(userId, new Member(userId, (string)session["email"], _members.ContainsKey(referrerId ?? 0) ? referrerId : null));
            }
        }

        /// <summary>"Partner", "Requested" (being reviewed) or "None".</summary>
        public JsonObject GetStatus(long userId)
        {
            lock (_members)
            {
                string status = IsPartner(userId) ? "Partner" : _requests.Contains(userId) ? "Requested" : "None";
                return new JsonObject { ["status"] = status };
            }
        }

        /// <summary>The partner's referrals that have opened a trading account, each named by the number of his first one.</summary>
        public JsonObject GetReferrals(long userId)
        {
            lock (_members)
            {
                DateTime month = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                return new JsonObject
                {
                    ["referrals"] = new JsonArray(ReferralsOf(userId).Select(r => (Referral: r, Login: _users.FirstAccountNumberOf(r.Id)))
                        .Where(e => e.Login.HasValue).Select(e => (JsonNode)new JsonObject
                    {
                        ["login"] = e.Login,
                        ["monthlyVolumeInUsd"] = e.Referral.VolumeInUsdSince(month),
                        ["groupMonthlyVolumeInUsd"] = e.Referral.VolumeInUsdSince(month)
                            + _members.Values.Where(m => m.ReferrerId == e.Referral.Id).Sum(m => m.VolumeInUsdSince(month))
                    }).ToArray())
                };
            }
        }

        public JsonObject GetDeals(long userId)
        {
            lock (_members)
            {
                return new JsonObject { ["deals"] = new JsonArray(DealsOf(userId).Select(d => (JsonNode)d.DeepClone()).ToArray()) };
            }
        }

        /// <summary>The partner's commission for each deal of his referrals, newest first.</summary>
        public JsonObject GetTransactions(long userId)
        {
            lock (_members)
            {
                return new JsonObject
                {
                    ["transactions"] = new JsonArray(DealsOf(userId).Select(d => (JsonNode)new JsonObject
                    {
                        ["transactionId"] = (long)d["transactionId"],
                        ["changeBalanceDateTime"] = (DateTime)d["executionTime"],
                        ["transactionType"] = "IB commission",
                        ["amount"] = (decimal)d["reward"],
                        ["currency"] = "USD",
                        ["note"] = $"Partner reward for {(string)d["symbolName"]} of {(long)d["account"]}"
                    }).ToArray())
                };
            }
        }

        public void RequestPartnership(long userId)
        {
            lock (_members)
            {
                if (IsPartner(userId))
                {
                    throw new RequestFailedException("AlreadyPartner", "You are a partner already");
                }

                if (!_requests.Add(userId))
                {
                    throw new RequestFailedException("AlreadyRequested", "Your request to become a partner is already being reviewed");
                }
            }
        }

        /// <summary>Notes a closed deal of a user's account, its volume in units of the symbol's base asset, for the partner who brought him;
        /// the deal names the account's number, as the account's name shows it.</summary>
        public void RecordDeal(long userId, long accountId, string symbolName, decimal volume)
        {
            JsonNode quote = _market.GetQuotes()["quotes"].AsArray().FirstOrDefault(q => (string)q["symbolName"] == symbolName);
            JsonNode symbol = _market.GetSymbols()["symbols"].AsArray().FirstOrDefault(s => (string)s["name"] == symbolName);
            lock (_members)
            {
                if (quote == null || symbol == null || !_members.TryGetValue(userId, out Member member) || member.ReferrerId == null || volume <= 0)
                {
                    return;
                }

                member.Deals.Insert(0, new JsonObject
                {
                    ["executionTime"] = DateTime.UtcNow,
                    ["account"] = accountId - 4000000,
                    ["volume"] = volume,
                    ["volumeInUsd"] = Math.Round((string)symbol["baseAsset"] == "USD" ? volume : volume * (decimal)quote["bid"], 2),
                    ["reward"] = Math.Round(volume / LotSize * RewardPerLot, 2),
                    ["symbolName"] = symbolName,
                    ["transactionId"] = ++_lastTransactionId
                });
            }
        }

        private bool IsPartner(long userId)
        {
            return _members.TryGetValue(userId, out Member member) && _partnerEmails.Contains(member.Email, StringComparer.OrdinalIgnoreCase);
        }

        private IEnumerable<Member> ReferralsOf(long userId)
        {
            return IsPartner(userId) ? _members.Values.Where(m => m.ReferrerId == userId) : Enumerable.Empty<Member>();
        }

        private IEnumerable<JsonObject> DealsOf(long userId)
        {
            return ReferralsOf(userId).SelectMany(r => r.Deals).OrderByDescending(d => (DateTime)d["executionTime"]);
        }

        private sealed class Member
        {
            public Member(long id, string email, long? referrerId)
            {
                Id = id;
                Email = email;
                ReferrerId = referrerId;
            }

            public long Id { get; }

            public string Email { get; }

            public long? ReferrerId { get; }

            /// <summary>Newest first.</summary>
            public List<JsonObject> Deals { get; } = new List<JsonObject>();

            public decimal VolumeInUsdSince(DateTime start)
            {
                return Deals.Where(d => (DateTime)d["executionTime"] >= start).Sum(d => (decimal)d["volumeInUsd"]);
            }
        }
    }
}
