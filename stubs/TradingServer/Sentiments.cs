// Stand-in for the broker's traders' sentiment feed: the share of long and short volume of a symbol in the open positions this server knows.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class Sentiments
    {
        private readonly CopyTrading _copy;

        public Sentiments(CopyTrading copy)
        {
            _copy = copy;
        }

        /// <summary>
        /// The users' own positions are kept by the app, so the positions this server knows are the copy-trading strategies' open
        /// ones: each is held by its strategy provider and by every copy of it (the strategy's followers and this server's users
        /// copying it now), so its volume counts once for each of them. A symbol no strategy holds has no percentages.
        /// </summary>
        public JsonObject Get(string symbolName)
        {
            decimal buy = 0;
            decimal sell = 0;
            foreach (JsonNode strategy in _copy.GetStrategyProviders()["strategyProviders"].AsArray())
            {
                long strategyId = (long)strategy["id"];
                int holders = 1 + (int)strategy["followersCount"] + _copy.RunningCopyings(strategyId);
                foreach (JsonNode position in _copy.GetStrategyTrading(strategyId)["positions"].AsArray().Where(p => (string)p["symbolName"] == symbolName))
                {
                    decimal volume = (int)position["volume"] * holders;
                    if ((string)position["tradeSide"] == "Buy")
                    {
                        buy += volume;
                    }
                    else
                    {
                        sell += volume;
                    }
                }
            }

            var sentiment = new JsonObject { ["symbolName"] = symbolName };
            if (buy + sell > 0)
            {
                decimal buyPercentage = Math.Round(100 * buy / (buy + sell), 1);
                sentiment["buyPercentage"] = buyPercentage;
                sentiment["sellPercentage"] = 100 - buyPercentage;
            }

            return sentiment;
        }
    }
}
