// Stand-in for the Autochartist pattern recognition feed: chart patterns, key levels and Fibonacci retracements found in a symbol's own trend bars.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class AutochartistPatterns
    {
        private const int BarCount = 120;
        private const int SwingBars = 3;
        private static readonly int[] Intervals = { 15, 60, 240 };
        private static readonly (string Name, double Ratio)[] FibonacciTargets =
        {
            ("target3", 0.382), ("target5", 0.5), ("target6", 0.618), ("target7", 0.786), ("target10", 1.0), ("target12", 1.272), ("target16", 1.618)
        };

        private readonly Market _market;

        public AutochartistPatterns(Market market)
        {
            _market = market;
        }

        /// <summary>
        /// On the last <see cref="BarCount"/> bars of 15 minutes, an hour and four hours: the key level touched most often, the
        /// channel or triangle the last swing highs and lows outline, and the retracement of the widest swing. A swing high (low) is
        /// a bar whose high (low) is the highest (lowest) of the <see cref="SwingBars"/> bars on each side; scores are out of 10.
        /// </summary>
        public JsonObject Get(string symbolAlias)
        {
            var patterns = new JsonArray();
            foreach (int interval in Intervals)
            {
                JsonArray trendBars = _market.GetTrendBars(symbolAlias, interval, BarCount)["trendBars"].AsArray();
                var bars = trendBars.Select(bar => new Bar((long)bar["openTime"], (double)(decimal)bar["high"], (double)(decimal)bar["low"], (double)(decimal)bar["close"], (int)bar["volume"]))
                    .ToArray();
                int digits = trendBars.Max(bar => ((decimal)bar["close"]).Scale);
                double range = bars.Average(bar => bar.High - bar.Low);
                foreach (JsonObject pattern in new[] { KeyLevel(bars, range, digits), ChartPattern(bars, range, digits), Fibonacci(bars, digits) })
                {
                    if (pattern != null)
                    {
                        pattern["symbolAlias"] = symbolAlias;
                        pattern["interval"] = interval;
                        pattern["utcPatternEndTime"] = DateTimeOffset.FromUnixTimeMilliseconds(bars[^1].OpenTime).UtcDateTime;
                        pattern["volumeIncrease"] = VolumeIncrease(bars, bars.Length - (int)pattern["length"]);
                        patterns.Add(pattern);
                    }
                }
            }

            return new JsonObject { ["patterns"] = patterns };
        }

        /// <summary>
        /// Swing highs and lows lying within a third of the average bar range of each other make a level; of those touched at
        /// least three times, the one nearest the last close is kept. A level first touched from below (that bar closed under it) is a resistance (direction
        /// up), one touched from above a support (direction down); once the last close is beyond it the pattern is a breakout. The
        /// forecast starts at the level.
        /// </summary>
        private static JsonObject KeyLevel(Bar[] bars, double range, int digits)
        {
            var swings = Swings(bars, true).Concat(Swings(bars, false)).OrderBy(s => s.Price).ToList();
            double close = bars[^1].Close;
            List<(int Index, double Price)> best = Enumerable.Range(0, swings.Count)
                .Select(first => swings.Skip(first).TakeWhile(s => s.Price - swings[first].Price <= range / 3).ToList())
                .Where(touches => touches.Count >= 3)
                .OrderBy(touches => Math.Abs(touches.Average(t => t.Price) - close))
                .FirstOrDefault();
            if (best == null)
            {
                return null;
            }

            double level = best.Average(t => t.Price);
            int start = best.Min(t => t.Index);
            bool resistance = bars[start].Close < level;
            bool broken = resistance ? close > level : close < level;
            string side = resistance ? "Resistance" : "Support";
            return new JsonObject
            {
                ["type"] = "KeyLevel",
                ["pattern"] = broken ? $"Breakout through {side}" : $"Approaching {side}",
                ["direction"] = resistance ? 1 : -1,
                ["length"] = bars.Length - start,
                ["quality"] = Math.Min(10, best.Count * 2),
                ["predictionPriceFrom"] = Math.Round(level, digits)
            };
        }

        /// <summary>
        /// Lines fitted through the last four swing highs and the last four swing lows: both rising or falling side by side make a
        /// channel, a flat top over rising lows an ascending triangle, falling highs over flat lows a descending one, lines
        /// closing in a triangle or wedge, flat parallel lines a rectangle. A line is flat when it moves less than half an average
        /// bar over the pattern. The forecast is the pattern's starting height beyond the line the price is expected to break.
        /// </summary>
        private static JsonObject ChartPattern(Bar[] bars, double range, int digits)
        {
            var highs = Swings(bars, true).TakeLast(4).ToArray();
            var lows = Swings(bars, false).TakeLast(4).ToArray();
            if (highs.Length < 2 || lows.Length < 2)
            {
                return null;
            }

            int start = Math.Min(highs[0].Index, lows[0].Index);
            int end = bars.Length - 1;
            (double upperSlope, double upperAt) = Fit(highs);
            (double lowerSlope, double lowerAt) = Fit(lows);
            double startHeight = upperAt + upperSlope * start - (lowerAt + lowerSlope * start);
            double endHeight = upperAt + upperSlope * end - (lowerAt + lowerSlope * end);
            if (startHeight <= 0 || endHeight <= 0)
            {
                return null;
            }

            int upper = Trend(upperSlope * (end - start), range);
            int lower = Trend(lowerSlope * (end - start), range);
            bool parallel = Math.Abs(endHeight - startHeight) < startHeight * 0.35;
            int before = Math.Max(0, start - 20);
            int initialTrend = Math.Sign(bars[start].Close - bars[before].Close);
            (string name, int direction) = (upper, lower, parallel) switch
            {
                (1, 1, true) => ("Channel Up", 1),
                (-1, -1, true) => ("Channel Down", -1),
                (0, 0, true) => ("Rectangle", initialTrend),
                (0, 1, _) => ("Ascending Triangle", 1),
                (-1, 0, _) => ("Descending Triangle", -1),
                (1, 1, false) when endHeight < startHeight => ("Rising Wedge", -1),
                (-1, -1, false) when endHeight < startHeight => ("Falling Wedge", 1),
                _ when endHeight < startHeight => ("Triangle", initialTrend),
                _ => (null, 0)
            };
            if (name == null || direction == 0)
            {
                return null;
            }

            double upperEnd = upperAt + upperSlope * end;
            double lowerEnd = lowerAt + lowerSlope * end;
            double close = bars[end].Close;
            double outside = Math.Max(close - upperEnd, lowerEnd - close);
            var gaps = highs.Concat(lows).Select(s => s.Index).OrderBy(i => i).Distinct().ToArray();
            var spacing = gaps.Zip(gaps.Skip(1), (a, b) => (double)(b - a)).ToArray();
            double misfit = highs.Average(s => Math.Abs(s.Price - (upperAt + upperSlope * s.Index))) + lows.Average(s => Math.Abs(s.Price - (lowerAt + lowerSlope * s.Index)));
            int initialTrendScore = Score(Math.Abs(bars[start].Close - bars[before].Close) / range);
            int uniformity = Score(10 * (1 - StandardDeviation(spacing) / spacing.Average()));
            int? breakout = outside > 0 ? Score(5 * outside / range) : null;
            int clarity = Score(10 * (1 - misfit / (startHeight + endHeight)));
            int[] scores = breakout.HasValue ? new[] { initialTrendScore, uniformity, breakout.Value, clarity } : new[] { initialTrendScore, uniformity, clarity };
            return new JsonObject
            {
                ["type"] = "Channel",
                ["pattern"] = name,
                ["direction"] = direction,
                ["length"] = bars.Length - start,
                ["trendChange"] = direction == initialTrend ? "Continuation" : "Reversal",
                ["initialTrend"] = initialTrendScore,
                ["uniformity"] = uniformity,
                ["breakout"] = breakout,
                ["clarity"] = clarity,
                ["quality"] = Score(scores.Average()),
                ["resistanceLevel"] = Math.Round(upperEnd, digits),
                ["predictionPriceFrom"] = Math.Round((direction > 0 ? upperEnd : lowerEnd) + direction * startHeight, digits)
            };
        }

        /// <summary>
        /// The widest swing of the bars (from the lowest low to the highest high, or back) and the retracement since its end, when
        /// it has given back at least 23.6 % and not all of it. Targets are the swing's end less (an upward swing) or plus the
        /// ratios of its height; those the retracement has passed are left out. Time symmetry compares the bars of the swing and
        /// of the retracement, price symmetry how close the retracement is to a Fibonacci ratio.
        /// </summary>
        private static JsonObject Fibonacci(Bar[] bars, int digits)
        {
            int lowest = Array.FindIndex(bars, b => b.Low == bars.Min(x => x.Low));
            int highest = Array.FindIndex(bars, b => b.High == bars.Max(x => x.High));
            bool up = lowest < highest;
            int a = Math.Min(lowest, highest);
            int b = Math.Max(lowest, highest);
            if (b >= bars.Length - 1)
            {
                return null;
            }

            double from = up ? bars[a].Low : bars[a].High;
            double to = up ? bars[b].High : bars[b].Low;
            double height = Math.Abs(to - from);
            double reached = up ? bars.Skip(b + 1).Min(x => x.Low) : bars.Skip(b + 1).Max(x => x.High);
            double retracement = height == 0 ? 0 : Math.Abs(to - reached) / height;
            if (retracement < 0.236 || retracement >= 1)
            {
                return null;
            }

            var targets = new JsonObject();
            foreach ((string name, double ratio) in FibonacciTargets)
            {
                targets[name] = ratio > retracement ? Math.Round(to - (up ? 1 : -1) * ratio * height, digits) : null;
            }

            int c = up ? Array.FindLastIndex(bars, x => x.Low == reached) : Array.FindLastIndex(bars, x => x.High == reached);
            double timeSymmetry = 10.0 * Math.Min(b - a, c - b) / Math.Max(b - a, c - b);
            double priceSymmetry = 10 * Math.Max(0, 1 - FibonacciTargets.Min(t => Math.Abs(t.Ratio - retracement)) / 0.1);
            return new JsonObject
            {
                ["type"] = "Fibonacci",
                ["pattern"] = "Fibonacci Retracement",
                ["direction"] = up ? -1 : 1,
                ["length"] = bars.Length - a,
                ["quality"] = Score((timeSymmetry + priceSymmetry) / 2),
                ["timeSymmetry"] = Math.Round(timeSymmetry, 1),
                ["priceSymmetry"] = Math.Round(priceSymmetry, 1),
                ["targets"] = targets
            };
        }

        private static IEnumerable<(int Index, double Price)> Swings(Bar[] bars, bool highs)
        {
            for (int i = SwingBars; i < bars.Length - SwingBars; i++)
            {
                double price = highs ? bars[i].High : bars[i].Low;
                var around = bars.Skip(i - SwingBars).Take(2 * SwingBars + 1).Select(bar => highs ? bar.High : bar.Low);
                if (price == (highs ? around.Max() : around.Min()))
                {
                    yield return (i, price);
                }
            }
        }

        /// <summary>The least-squares line through the points: its slope per bar and its price at bar 0.</summary>
        private static (double Slope, double At) Fit((int Index, double Price)[] points)
        {
            double meanX = points.Average(p => p.Index);
            double meanY = points.Average(p => p.Price);
            double spread = points.Sum(p => (p.Index - meanX) * (p.Index - meanX));
            double slope = spread == 0 ? 0 : points.Sum(p => (p.Index - meanX) * (p.Price - meanY)) / spread;
            return (slope, meanY - slope * meanX);
        }

        private static int Trend(double move, double range)
        {
            return Math.Abs(move) < range / 2 ? 0 : Math.Sign(move);
        }

        /// <summary>The average volume of the last swing's bars against the pattern's, out of 10 (5 when it is the same).</summary>
        private static double VolumeIncrease(Bar[] bars, int start)
        {
            double last = bars.TakeLast(SwingBars).Average(bar => bar.Volume);
            double pattern = bars.Skip(Math.Max(0, start)).Average(bar => bar.Volume);
            return Math.Round(Math.Clamp(5 * last / pattern, 0, 10), 1);
        }

        private static double StandardDeviation(double[] values)
        {
            double mean = values.Average();
            return Math.Sqrt(values.Average(v => (v - mean) * (v - mean)));
        }

        private static int Score(double value)
        {
            return (int)Math.Clamp(Math.Round(value), 1, 10);
        }

        private readonly record struct Bar(long OpenTime, double High, double Low, double Close, int Volume);
    }
}
