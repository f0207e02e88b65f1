// Stand-in for the broker's symbol trade statistics: figures of the closed deals of a symbol that this server knows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class TradeStatistics
    {
        private readonly CopyTrading _copy;

        public TradeStatistics(CopyTrading copy)
        {
            _copy = copy;
        }

        /// <summary>
        /// The users' own deals are kept by the app, so the deals this server knows are the copy-trading strategies' closed ones:
        /// how many of the symbol's were buys and sells, won and lost, their net P&amp;L in total and on average, their average
        /// duration and their volume. A symbol no strategy traded has no trades.
        /// </summary>
        public JsonObject Get(string symbolName)
        {
            var deals = new List<JsonNode>();
            foreach (JsonNode strategy in _copy.GetStrategyProviders()["strategyProviders"].AsArray())
            {
                deals.AddRange(_copy.GetStrategyTrading((long)strategy["id"])["deals"].AsArray().Where(d => (string)d["symbolName"] == symbolName));
            }

            decimal[] results = deals.Select(d => (decimal)d["netPL"]).ToArray();
            double[] minutes = deals.Select(d => ((DateTime)d["closingTime"] - (DateTime)d["openingTime"]).TotalMinutes).ToArray();
            return new JsonObject
            {
                ["symbolName"] = symbolName,
                ["trades"] = deals.Count,
                ["buyTrades"] = deals.Count(d => (string)d["side"] == "Buy"),
                ["sellTrades"] = deals.Count(d => (string)d["side"] == "Sell"),
                ["winningTrades"] = results.Count(r => r > 0),
                ["losingTrades"] = results.Count(r => r < 0),
                ["netProfit"] = results.Sum(),
                ["averageTrade"] = results.Length == 0 ? null : Math.Round(results.Average(), 2),
                ["averageDurationMinutes"] = minutes.Length == 0 ? null : Math.Round(minutes.Average()),
                ["volume"] = deals.Sum(d => (int)d["size"])
            };
        }
    }
}
