// Stand-in for the broker's messages (each on a topic; one names the symbol it affects, one proposes an order on its symbol) and the market news of the events feed: a few items published at the server's start, in memory.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class BrokerNews
    {
        private readonly UserDirectory _users;
        private readonly JsonObject[] _items;

        public BrokerNews(UserDirectory users)
        {
            _users = users;
            DateTime now = DateTime.UtcNow;
            _items = new[]
            {
                Item(1, "BrokerMessage", "Trading hours", now.AddHours(-1), "Holiday trading hours",
                     "Markets close early on Friday.", "<p>Markets close early on Friday. Pending orders stay active.</p>"),
                Item(2, "News", null, now.AddHours(-2), "Dollar steadies ahead of payrolls",
                     "The dollar held its gains as traders wait for the jobs report.", "<p>The dollar held its gains as traders wait for the jobs report.</p>"),
                Item(3, "News", null, now.AddHours(-5), "Gold edges higher",
                     "Gold rose for a third day on a softer dollar.", "<p>Gold rose for a third day on a softer dollar.</p>"),
                Item(4, "BrokerMessage", "Service", now.AddHours(-8), "Platform maintenance on Sunday",
                     "Sign-in may be slow for a few minutes.", "<p>Sign-in may be slow for a few minutes on Sunday morning.</p>"),
                Item(5, "BrokerMessage", "Markets", now.AddHours(-3), "EURUSD margin rises before the ECB",
                     "Margin on EURUSD doubles from Thursday.", "<p>Margin on EURUSD doubles from Thursday until the ECB decision.</p>", "EURUSD"),
                Item(6, "BrokerMessage", "Markets", now.AddHours(-4), "Gold holds above support",
                     "Buyers defend the support; a buy idea.", "<p>Buyers defend the support. A buy idea while it holds.</p>", "XAUUSD", "Buy"),
            };
        }

        public JsonObject Get(string authToken)
        {
            _users.UserIdOf(authToken);
            return new JsonObject { ["items"] = new JsonArray(_items.Select(i => (JsonNode)i.DeepClone()).ToArray()) };
        }

        private static JsonObject Item(long id, string kind, string topic, DateTime utcTime, string title, string summary, string html,
            string symbol = null, string tradeSide = null)
        {
            return new JsonObject
            {
                ["id"] = id,
                ["kind"] = kind,
                ["topic"] = topic,
                ["utcTime"] = utcTime,
                ["title"] = title,
                ["summary"] = summary,
                ["html"] = html,
                ["imageUrl"] = string.Empty,
                ["symbol"] = symbol,
                ["tradeSide"] = tradeSide
            };
        }
    }
}
