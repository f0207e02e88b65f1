// Stand-in for the identity server's cloud storage of watchlists: each user's watchlists and, per broker, their order, with ids and versions, in memory.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class CloudWatchlists
    {
        /// <summary>The broker of the stand-in's accounts, meant when a request names none.</summary>
        private const string DefaultBroker = "Elronex";

        private readonly UserDirectory _users;
        private readonly List<Stored> _objects = new List<Stored>();
        private long _nextId = 1;

        public CloudWatchlists(UserDirectory users)
        {
            _users = users;
        }

        public JsonObject GetAll(string authToken, string kind, string brokerName)
        {
            long userId = _users.UserIdOf(authToken);
            lock (_objects)
            {
                return new JsonObject
                {
                    ["items"] = new JsonArray(_objects.Where(o => o.UserId == userId && o.Kind == kind && (string)o.Value["brokerName"] == (brokerName ?? DefaultBroker))
                        .Select(o => (JsonNode)o.Value.DeepClone()).ToArray())
                };
            }
        }

        /// <summary>Keeps a new watchlist ("watchlist") or order of watchlists ("order"); answers its id and version.</summary>
        public JsonObject Create(string authToken, string kind, JsonObject value)
        {
            long userId = _users.UserIdOf(authToken);
            Validate(kind, value);
            lock (_objects)
            {
                var stored = new Stored { UserId = userId, Kind = kind, Value = (JsonObject)value.DeepClone() };
                stored.Value["brokerName"] = (string)value["brokerName"] ?? DefaultBroker;
                stored.Value["id"] = _nextId++;
                stored.Value["version"] = 1L;
                _objects.Add(stored);
                return Version(stored);
            }
        }

        public JsonObject Update(string authToken, string kind, JsonObject value)
        {
            long userId = _users.UserIdOf(authToken);
            Validate(kind, value);
            lock (_objects)
            {
                Stored stored = Find(userId, kind, (long?)value["id"] ?? 0);
                long version = (long)stored.Value["version"] + 1;
                string brokerName = (string)stored.Value["brokerName"];
                stored.Value = (JsonObject)value.DeepClone();
                stored.Value["brokerName"] = brokerName;
                stored.Value["version"] = version;
                return Version(stored);
            }
        }

        /// <summary>Removes the object; a removed watchlist leaves the orders that listed it.</summary>
        public void Remove(string authToken, string kind, long id)
        {
            long userId = _users.UserIdOf(authToken);
            lock (_objects)
            {
                _objects.Remove(Find(userId, kind, id));
                if (kind != "watchlist")
                {
                    return;
                }

                foreach (Stored order in _objects.Where(o => o.UserId == userId && o.Kind == "order"))
                {
                    order.Value["watchlistIds"] = new JsonArray(order.Value["watchlistIds"].AsArray().Where(w => (long)w != id).Select(w => (JsonNode)(long)w).ToArray());
                    order.Value["version"] = (long)order.Value["version"] + 1;
                }
            }
        }

        private static void Validate(string kind, JsonObject value)
        {
            if (value == null || kind == "watchlist" && string.IsNullOrWhiteSpace((string)value["name"]) || kind == "order" && value["watchlistIds"] is not JsonArray)
            {
                throw new RequestFailedException("InvalidWatchlist", kind == "watchlist" ? "A watchlist needs a name" : "An order lists watchlist ids");
            }
        }

        private Stored Find(long userId, string kind, long id)
        {
            return _objects.FirstOrDefault(o => o.UserId == userId && o.Kind == kind && (long)o.Value["id"] == id)
                ?? throw new RequestFailedException("NotFound", "No such " + kind);
        }

        private static JsonObject Version(Stored stored)
        {
            return new JsonObject { ["id"] = stored.Value["id"]?.DeepClone(), ["version"] = stored.Value["version"]?.DeepClone() };
        }

        private sealed class Stored
        {
            public long UserId { get; set; }

            public string Kind { get; set; }

            public JsonObject Value { get; set; }
        }
    }
}
