// Stand-in for the identity server's alert settings: each user's e-mail and push switches by alert kind (a new user's
// alerts are pushed, not e-mailed, all but the second and third margin call) and the margin levels the user set for the
// margin call thresholds of each trading account, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class AlertSettings
    {
        private static readonly string[] _types =
        {
            "TakeProfitHit", "StopLossHit", "PendingOrderFilled", "DepositWithdraw", "StopOutLevel", "PriceAlert",
            "MarginLevelThreshold1", "MarginLevelThreshold2", "MarginLevelThreshold3"
        };

        private readonly UserDirectory _users;
        private readonly Dictionary<long, List<JsonObject>> _alerts = new Dictionary<long, List<JsonObject>>();
        private readonly Dictionary<long, List<JsonObject>> _marginCalls = new Dictionary<long, List<JsonObject>>();

        public AlertSettings(UserDirectory users)
        {
            _users = users;
        }

        public JsonObject GetEmailAlerts(string authToken)
        {
            lock (_alerts)
            {
                return new JsonObject { ["emailAlerts"] = new JsonArray(AlertsOf(authToken).Select(a => (JsonNode)a.DeepClone()).ToArray()) };
            }
        }

        public JsonObject UpdateEmailAlert(string authToken, string type, bool sendEmail, bool sendPush)
        {
            lock (_alerts)
            {
                JsonObject alert = AlertsOf(authToken).FirstOrDefault(a => (string)a["type"] == type)
                    ?? throw new RequestFailedException("UnknownAlertType", $"No alert {type}");
                alert["sendEmail"] = sendEmail;
                alert["sendPush"] = sendPush;
                alert["utcLastUpdateTime"] = DateTime.UtcNow;
                return (JsonObject)alert.DeepClone();
            }
        }

        public JsonObject GetMarginCalls(string authToken)
        {
            lock (_marginCalls)
            {
                return new JsonObject { ["marginCalls"] = new JsonArray(MarginCallsOf(authToken).Select(m => (JsonNode)m.DeepClone()).ToArray()) };
            }
        }

        public JsonObject SetMarginCall(string authToken, long accountId, string type, decimal marginLevel)
        {
            if (type?.StartsWith("MarginLevelThreshold", StringComparison.Ordinal) != true || !_types.Contains(type))
            {
                throw new RequestFailedException("UnknownAlertType", $"No margin call {type}");
            }

            if (marginLevel <= 0)
            {
                throw new RequestFailedException("BadMarginLevel", "The margin level must be above zero");
            }

            if (!_users.HasAccount(authToken, accountId))
            {
                throw new RequestFailedException("AccountNotFound", "No such trading account");
            }

            lock (_marginCalls)
            {
                List<JsonObject> marginCalls = MarginCallsOf(authToken);
                JsonObject marginCall = marginCalls.FirstOrDefault(m => (long)m["accountId"] == accountId && (string)m["type"] == type);
                if (marginCall == null)
                {
                    marginCalls.Add(marginCall = new JsonObject { ["accountId"] = accountId, ["type"] = type });
                }

                marginCall["marginLevel"] = marginLevel;
                marginCall["utcLastUpdateTime"] = DateTime.UtcNow;
                return (JsonObject)marginCall.DeepClone();
            }
        }

        private List<JsonObject> AlertsOf(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            if (!_alerts.TryGetValue(userId, out List<JsonObject> alerts))
            {
                _alerts[userId] = alerts = _types.Select(type => new JsonObject
                {
                    ["type"] = type,
                    ["sendEmail"] = false,
                    ["sendPush"] = type != "MarginLevelThreshold2" && type != "MarginLevelThreshold3",
                    ["utcLastUpdateTime"] = DateTime.UtcNow
                }).ToList();
            }

            return alerts;
        }

        private List<JsonObject> MarginCallsOf(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            if (!_marginCalls.TryGetValue(userId, out List<JsonObject> marginCalls))
            {
                _marginCalls[userId] = marginCalls = new List<JsonObject>();
            }

            return marginCalls;
        }
    }
}
