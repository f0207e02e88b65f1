// Stand-in for the BBSP target feed: a symbol's intraday long, short or neutral target, computed from its last hourly bars.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class BbspTargets
    {
        private const int Hours = 20;
        private readonly Market _market;

        public BbspTargets(Market market)
        {
            _market = market;
        }

        /// <summary>
        /// The last close against the average of the last 20 hourly closes, in their standard deviations (σ): more than 1σ above
        /// is a long target, more than 1σ below a short one, otherwise a neutral one. A long target enters at the close, fails at
        /// the average (its pivot), is confirmed half a σ on, aims at 1σ (min), 2σ (target) and 3σ (max) beyond the entry, and
        /// once the pivot breaks heads for 1σ on the other side of the average (alternative); a short one mirrors it. A neutral
        /// target resists at 1σ, 2σ and 3σ above the average and supports as far below. It was updated when the previous hour
        /// gave another kind.
        /// </summary>
        public JsonObject Get(string symbolName)
        {
            JsonArray bars = _market.GetTrendBars(symbolName, 60, Hours + 1)["trendBars"].AsArray();
            int digits = bars.Max(bar => ((decimal)bar["close"]).Scale);
            double[] closes = bars.Select(bar => (double)(decimal)bar["close"]).ToArray();
            (string kind, double average, double deviation, double z) = Judge(closes.Skip(1).ToArray());
            string previousKind = Judge(closes.Take(Hours).ToArray()).Kind;
            double close = closes[^1];
            string Price(double price) => Math.Round(price, digits).ToString("F" + digits, CultureInfo.InvariantCulture);
            var target = new JsonObject
            {
                ["symbolName"] = symbolName,
                ["kind"] = kind,
                ["term"] = "Intraday",
                ["createdAt"] = DateTimeOffset.FromUnixTimeMilliseconds((long)bars[^1]["openTime"]).UtcDateTime,
                ["wasUpdated"] = kind != previousKind,
                ["descriptionUpdate"] = kind != previousKind ? $"The view changed from {previousKind} to {kind} with the last hourly bar." : null
            };
            string position = $"{symbolName} closed at {Price(close)}, {Math.Abs(z):0.0} standard deviations {(z >= 0 ? "above" : "below")} its {Hours}-hour average of {Price(average)}.";
            if (kind == "Neutral")
            {
                target["conviction"] = Math.Abs(z) <= 0.5 ? "High" : "Medium";
                for (int k = 1; k <= 3; k++)
                {
                    target[$"resist{k}"] = Math.Round(average + k * deviation, digits);
                    target[$"support{k}"] = Math.Round(average - k * deviation, digits);
                }

                target["description"] = $"<p>{position}</p><p>Neutral: ranging between the support at {Price(average - deviation)} and the resistance at {Price(average + deviation)}.</p>";
                return target;
            }

            int side = kind == "Long" ? 1 : -1;
            target["conviction"] = Math.Abs(z) >= 2 ? "High" : Math.Abs(z) >= 1.5 ? "Medium" : "Low";
            target["entryPrice"] = Math.Round(close, digits);
            target["pivotPrice"] = Math.Round(average, digits);
            target["confirmationPrice"] = Math.Round(close + side * deviation / 2, digits);
            target["minTargetPrice"] = Math.Round(close + side * deviation, digits);
            target["targetPrice"] = Math.Round(close + side * 2 * deviation, digits);
            target["maxTargetPrice"] = Math.Round(close + side * 3 * deviation, digits);
            target["alternativeTargetPrice"] = Math.Round(average - side * deviation, digits);
            target["description"] = $"<p>{position}</p><p>{kind}: while the price stays {(side > 0 ? "above" : "below")} {Price(average)}, the targets are "
                                    + $"{Price(close + side * deviation)}, {Price(close + side * 2 * deviation)} and {Price(close + side * 3 * deviation)}; "
                                    + $"past it, {Price(average - side * deviation)}.</p>";
            return target;
        }

        private static (string Kind, double Average, double Deviation, double Z) Judge(double[] closes)
        {
            double average = closes.Average();
            double deviation = Math.Sqrt(closes.Average(c => (c - average) * (c - average)));
            double z = deviation == 0 ? 0 : (closes[^1] - average) / deviation;
            return (z > 1 ? "Long" : z < -1 ? "Short" : "Neutral", average, deviation, z);
        }
    }
}
