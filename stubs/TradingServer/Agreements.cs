// Stand-in for the identity server's agreement confirmations: the agreements each user has confirmed, in memory; a new user has confirmed none.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class Agreements
    {
        private static readonly string[] _current = { "CTraderEula" };

        private readonly UserDirectory _users;
        private readonly Dictionary<long, HashSet<string>> _confirmed = new Dictionary<long, HashSet<string>>();

        public Agreements(UserDirectory users)
        {
            _users = users;
        }

        public JsonObject GetUnconfirmed(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            lock (_confirmed)
            {
                _confirmed.TryGetValue(userId, out HashSet<string> confirmed);
                return new JsonObject
                {
                    ["agreements"] = new JsonArray(_current.Where(a => confirmed?.Contains(a) != true).Select(a => (JsonNode)a).ToArray())
                };
            }
        }

        public void Confirm(string authToken, string agreementType)
        {
            if (!_current.Contains(agreementType))
            {
                throw new RequestFailedException("UnknownAgreement", $"There is no agreement {agreementType}");
            }

            long userId = _users.UserIdOf(authToken);
            lock (_confirmed)
            {
                if (!_confirmed.TryGetValue(userId, out HashSet<string> confirmed))
                {
                    _confirmed[userId] = confirmed = new HashSet<string>();
                }

                confirmed.Add(agreementType);
            }
        }
    }
}
