// Stand-in for the broker's status service: whether the platform is under maintenance (the maintenance.json document of its web
// server) and which brokers are suspended, both from the stand-in's settings: MIRINEX_MAINTENANCE_MINUTES (a maintenance window
// from the server's start lasting that many minutes; none when unset) and MIRINEX_SUSPENDED_BROKERS (broker names, comma-separated).
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class BrokerStatus
    {
        /// <summary>The broker every trading account of the stand-in belongs to.</summary>
        public const string BrokerName = "Elronex";

        private readonly DateTime? _maintenanceEndUtc;
        private readonly string[] _suspendedBrokers;

        public BrokerStatus(string maintenanceMinutes, string suspendedBrokers)
        {
            _maintenanceEndUtc = int.TryParse(maintenanceMinutes, NumberStyles.None, CultureInfo.InvariantCulture, out int minutes) && minutes > 0
                ? DateTime.UtcNow.AddMinutes(minutes)
                : (DateTime?)null;
            _suspendedBrokers = (suspendedBrokers ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        public static BrokerStatus FromSettings() =>
            new BrokerStatus(Environment.GetEnvironmentVariable("MIRINEX_MAINTENANCE_MINUTES"), Environment.GetEnvironmentVariable("MIRINEX_SUSPENDED_BROKERS"));

        public JsonObject GetMaintenance()
        {
            if (_maintenanceEndUtc is not DateTime end || end <= DateTime.UtcNow)
            {
                return new JsonObject { ["maintenance"] = false };
            }

            return new JsonObject
            {
                ["maintenance"] = true,
                ["endTimeUtc"] = end,
                ["message"] = $"The trading servers are being updated until {end.ToString("HH:mm", CultureInfo.InvariantCulture)} UTC."
            };
        }

        public JsonObject GetBrokers() => new JsonObject
        {
            ["brokers"] = new JsonArray(new JsonObject
            {
                ["name"] = BrokerName,
                ["isSuspended"] = _suspendedBrokers.Contains(BrokerName, StringComparer.OrdinalIgnoreCase)
            })
        };
    }
}
