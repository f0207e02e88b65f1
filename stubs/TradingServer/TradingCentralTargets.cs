// Stand-in for the Trading Central target feed: a symbol's intraday target, computed from its last day of hourly bars.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class TradingCentralTargets
    {
        private const int Hours = 24;
        private readonly Market _market;

        public TradingCentralTargets(Market market)
        {
            _market = market;
        }

        /// <summary>
        /// The classic pivot of the last day's hourly bars ((high + low + last close) / 3); above it the preference is to buy
        /// with the first resistance (2 × pivot − low) as target, below it to sell with the first support (2 × pivot − high).
        /// </summary>
        public JsonObject Get(string symbolName)
        {
            JsonArray bars = _market.GetTrendBars(symbolName, 60, Hours)["trendBars"].AsArray();
            decimal high = bars.Max(bar => (decimal)bar["high"]);
            decimal low = bars.Min(bar => (decimal)bar["low"]);
            decimal close = (decimal)bars[^1]["close"];
            int digits = bars.Max(bar => ((decimal)bar["close"]).Scale);
            decimal pivot = (high + low + close) / 3;
            bool buy = close >= pivot;
            return new JsonObject
            {
                ["symbolName"] = symbolName,
                ["tradeSide"] = buy ? "Buy" : "Sell",
                ["pivotPrice"] = Math.Round(pivot, digits),
                ["targetPrice"] = Math.Round(buy ? 2 * pivot - low : 2 * pivot - high, digits),
                ["createdAt"] = (long)bars[^1]["openTime"]
            };
        }
    }
}
