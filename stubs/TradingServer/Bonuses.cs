// Stand-in for the broker's bonus service: the bonus transactions of each user's trading accounts, in memory (none are granted here).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class Bonuses
    {
        private readonly UserDirectory _users;
        private readonly Dictionary<(long UserId, long AccountId), List<JsonObject>> _transactions = new Dictionary<(long UserId, long AccountId), List<JsonObject>>();

        public Bonuses(UserDirectory users)
        {
            _users = users;
        }

        public JsonObject Get(string authToken, long accountId)
        {
            long userId = _users.UserIdOf(authToken);
            lock (_transactions)
            {
                List<JsonObject> transactions = _transactions.TryGetValue((userId, accountId), out List<JsonObject> known) ? known : new List<JsonObject>();
                return new JsonObject { ["bonusTransactions"] = new JsonArray(transactions.Select(t => (JsonNode)t.DeepClone()).ToArray()) };
            }
        }
    }
}
