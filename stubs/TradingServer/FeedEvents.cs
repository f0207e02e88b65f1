// Stand-in for the events feed's own events: each symbol's Trading Central target and best Autochartist pattern, the economic calendar's latest releases, and each user's sign-ins and copyings started or stopped, from the server's own data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace TradingServer
{
    public sealed class FeedEvents
    {
        private const int CalendarReleases = 3;
        private readonly UserDirectory _users;
        private readonly Market _market;
        private readonly TradingCentralTargets _targets;
        private readonly AutochartistPatterns _autochartist;
        private readonly EconomicCalendar _calendar;
        private readonly CopyTrading _copy;
        private readonly Dictionary<long, List<JsonObject>> _logged = new Dictionary<long, List<JsonObject>>();
        private long _nextId = 1;

        public FeedEvents(UserDirectory users, Market market, TradingCentralTargets targets, AutochartistPatterns autochartist, EconomicCalendar calendar,
            CopyTrading copy)
        {
            _users = users;
            _market = market;
            _targets = targets;
            _autochartist = autochartist;
            _calendar = calendar;
            _copy = copy;
        }

        /// <summary>Keeps the sign-in of the session the answer opens, from the client's address; the answer.</summary>
        public JsonObject SignedIn(JsonObject session, string ipAddress)
        {
            Log((string)session["authToken"], "CtidLogin", new JsonObject
            {
                ["application"] = "miriNex",
                ["device"] = "Android",
                ["ipAddress"] = ipAddress,
                ["city"] = string.Empty,
                ["latitude"] = 0,
                ["longitude"] = 0
            });
            return session;
        }

        /// <summary>Keeps the start of the user's copying the answer names, with what it holds then; the answer.</summary>
        public JsonObject CopyingStarted(string authToken, JsonObject started)
        {
            LogCopying(authToken, (long)started["followerId"], "CopyFollowingStarted");
            return started;
        }

        /// <summary>Keeps the restart of the user's copying, a start again.</summary>
        public void CopyingRestarted(string authToken, long followerId)
        {
            LogCopying(authToken, followerId, "CopyFollowingStarted");
        }

        /// <summary>Keeps the stop of the user's copying.</summary>
        public void CopyingStopped(string authToken, long followerId)
        {
            LogCopying(authToken, followerId, "CopyFollowingStopped");
        }

        /// <summary>
        /// The user's sign-ins and copy events, each symbol's target and pattern (their time the last bar they are read
        /// from), and the calendar's latest releases up to now.
        /// </summary>
        public JsonObject Get(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            var events = new List<JsonObject>();
            lock (_logged)
            {
                if (_logged.TryGetValue(userId, out List<JsonObject> logged))
                {
                    events.AddRange(logged.Select(e => (JsonObject)e.DeepClone()));
                }
            }

            foreach (JsonNode symbol in _market.GetSymbols()["symbols"].AsArray())
            {
                string name = (string)symbol["name"];
                JsonObject target = _targets.Get(name);
                events.Add(Event("Target", DateTimeOffset.FromUnixTimeMilliseconds((long)target["createdAt"]).UtcDateTime, target));
                JsonObject pattern = _autochartist.Get(name)["patterns"].AsArray().OfType<JsonObject>().OrderByDescending(p => (int?)p["quality"] ?? 0).FirstOrDefault();
                if (pattern != null)
                {
                    events.Add(Event("Autochartist", (DateTime)pattern["utcPatternEndTime"], pattern));
                }
            }

            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            events.AddRange(_calendar.GetEvents()["events"].AsArray().OfType<JsonObject>().Where(e => (long)e["time"] <= now).TakeLast(CalendarReleases)
                .Select(e => Event("EconomicCalendar", DateTimeOffset.FromUnixTimeMilliseconds((long)e["time"]).UtcDateTime, e)));
            return new JsonObject { ["events"] = new JsonArray(events.Select(e => (JsonNode)e).ToArray()) };
        }

        private void LogCopying(string authToken, long followerId, string kind)
        {
            JsonObject copying = _copy.GetFollowers(authToken)["followers"].AsArray().OfType<JsonObject>().First(f => (long)f["id"] == followerId);
            long strategyId = (long)copying["strategyProviderId"];
            JsonObject strategy = _copy.GetStrategyProviders()["strategyProviders"].AsArray().OfType<JsonObject>().First(s => (long)s["id"] == strategyId);
            Log(authToken, kind, new JsonObject
            {
                ["followerId"] = followerId,
                ["accountId"] = (long)copying["parentAccountId"],
                ["amount"] = (decimal)copying["equity"],
                ["strategyProviderName"] = (string)strategy["name"],
                ["allTimeRoi"] = (decimal)strategy["allTimeRoi"],
                ["depositCurrency"] = (string)strategy["depositCurrency"],
                ["rois"] = _copy.GetStrategyRoi(strategyId)["points"].DeepClone()
            });
        }

        private void Log(string authToken, string kind, JsonObject content)
        {
            long userId = _users.UserIdOf(authToken);
            lock (_logged)
            {
                if (!_logged.TryGetValue(userId, out List<JsonObject> logged))
                {
                    _logged[userId] = logged = new List<JsonObject>();
                }

                logged.Add(Event(kind, DateTime.UtcNow, content));
            }
        }

        private JsonObject Event(string kind, DateTime utcTime, JsonObject content)
        {
            var item = (JsonObject)content.DeepClone();
            item["kind"] = kind;
            item["id"] = Interlocked.Increment(ref _nextId);
            item["utcTime"] = utcTime;
            return item;
        }
    }
}
