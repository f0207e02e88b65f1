// Stand-in for the broker's price alert service: each user's alerts, in memory.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class PriceAlerts
    {
        private readonly UserDirectory _users;
        private readonly Market _market;
        private readonly Dictionary<long, List<JsonObject>> _alerts = new Dictionary<long, List<JsonObject>>();
        private long _nextId = 5000001;

        public PriceAlerts(UserDirectory users, Market market)
        {
            _users = users;
            _market = market;
        }

        public JsonObject Get(string authToken)
        {
            lock (_alerts)
            {
                return new JsonObject { ["priceAlerts"] = new JsonArray(AlertsOf(authToken).Select(a => (JsonNode)a.DeepClone()).ToArray()) };
            }
        }

        public JsonObject Add(string authToken, string symbolName, string quoteType, string conditionType, decimal price, string message, bool showAlert)
        {
            if (!_market.Offers(symbolName))
            {
                throw new RequestFailedException("UnknownSymbol", $"No symbol {symbolName}");
            }

            if (price <= 0)
            {
                throw new RequestFailedException("BadPrice", "The price must be above zero");
            }

            lock (_alerts)
            {
                var alert = new JsonObject
                {
                    ["id"] = _nextId++,
                    ["symbolName"] = symbolName,
                    ["quoteType"] = quoteType,
                    ["conditionType"] = conditionType,
                    ["price"] = price,
                    ["alertMessage"] = message ?? string.Empty,
                    ["showAlert"] = showAlert
                };
                AlertsOf(authToken).Add(alert);
                return (JsonObject)alert.DeepClone();
            }
        }

        public JsonObject Update(string authToken, long id, decimal price, string conditionType)
        {
            lock (_alerts)
            {
                JsonObject alert = Find(authToken, id);
                alert["price"] = price;
                alert["conditionType"] = conditionType;
                return (JsonObject)alert.DeepClone();
            }
        }

        public void Remove(string authToken, long id)
        {
            lock (_alerts)
            {
                AlertsOf(authToken).Remove(Find(authToken, id));
            }
        }

        private JsonObject Find(string authToken, long id)
        {
            return AlertsOf(authToken).FirstOrDefault(a => (long)a["id"] == id)
                ?? throw new RequestFailedException("UnknownAlert", $"No price alert {id}");
        }

        private List<JsonObject> AlertsOf(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            if (!_alerts.TryGetValue(userId, out List<JsonObject> alerts))
            {
                _alerts[userId] = alerts = new List<JsonObject>();
            }

            return alerts;
        }
    }
}
