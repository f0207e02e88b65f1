// Stand-in for the broker's symbols and price feed: the symbols every account offers, their prices moving a little each second, and
// the ticks of those moves (a day before the start walked back from the first prices, then each move) and the trend bars made of them
// (walked back before them), in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class Market
    {
        private const int HistoryBars = 10000;
        private readonly object _sync = new object();
        private readonly Random _random = new Random(7);
        private readonly List<Instrument> _instruments = new List<Instrument>
        {
            new Instrument(1, "EURUSD", "Euro vs US Dollar", "EUR", "USD", 5, 1.08450m, 0.00008m, 500),
            new Instrument(2, "GBPUSD", "British Pound vs US Dollar", "GBP", "USD", 5, 1.26710m, 0.00012m, 500),
            new Instrument(3, "USDJPY", "US Dollar vs Japanese Yen", "USD", "JPY", 3, 151.420m, 0.012m, 500),
            new Instrument(4, "AUDUSD", "Australian Dollar vs US Dollar", "AUD", "USD", 5, 0.65830m, 0.00010m, 500),
            new Instrument(5, "USDCHF", "US Dollar vs Swiss Franc", "USD", "CHF", 5, 0.90410m, 0.00014m, 500),
            new Instrument(6, "USDCAD", "US Dollar vs Canadian Dollar", "USD", "CAD", 5, 1.35520m, 0.00015m, 500),
            new Instrument(7, "XAUUSD", "Gold vs US Dollar", "XAU", "USD", 2, 2318.40m, 0.30m, 100),
            new Instrument(8, "BTCUSD", "Bitcoin vs US Dollar", "BTC", "USD", 2, 67250.00m, 15.00m, 20)
        };
        private DateTime _lastMoveUtc = DateTime.UtcNow;

        public Market()
        {
            foreach (Instrument instrument in _instruments)
            {
                instrument.KeepPastDay(_lastMoveUtc);
            }
        }

        public JsonObject GetSymbols()
        {
            return new JsonObject { ["symbols"] = new JsonArray(_instruments.Select(i => (JsonNode)i.Describe()).ToArray()) };
        }

        /// <summary>
        /// Each whole second since the last call moves every bid by up to a few steps; the ask stays a spread above.
        /// </summary>
        public JsonObject GetQuotes()
        {
            lock (_sync)
            {
                MoveToNow();
                return new JsonObject
                {
                    ["quotes"] = new JsonArray(_instruments.Select(i => (JsonNode)new JsonObject
                    {
                        ["symbolName"] = i.Name,
                        ["bid"] = i.Bid,
                        ["ask"] = i.Bid + i.Spread
                    }).ToArray())
                };
            }
        }

        /// <summary>
        /// The symbol's ticks (a moved bid, or the ask a spread above it) from <paramref name="fromMs"/> up to before
        /// <paramref name="toMs"/>, oldest first, at most a day of them: the newest when the range is longer.
        /// </summary>
        public JsonObject GetTickData(string symbolName, string quoteType, long fromMs, long toMs)
        {
            lock (_sync)
            {
                MoveToNow();
                Instrument instrument = _instruments.FirstOrDefault(i => i.Name == symbolName) ?? throw new RequestFailedException("UnknownSymbol", "The symbol is not offered");
                long to = DateTimeOffset.FromUnixTimeMilliseconds(toMs).UtcDateTime.Ticks;
                long from = Math.Max(DateTimeOffset.FromUnixTimeMilliseconds(fromMs).UtcDateTime.Ticks, to - TimeSpan.TicksPerDay);
                decimal spread = quoteType == "Ask" ? instrument.Spread : 0;
                return new JsonObject
                {
                    ["ticks"] = new JsonArray(instrument.Ticks.Where(t => t.Time >= from && t.Time < to).Select(t => (JsonNode)new JsonObject
                    {
                        ["time"] = new DateTimeOffset(t.Time, TimeSpan.Zero).ToUnixTimeMilliseconds(),
                        ["price"] = t.Bid + spread
                    }).ToArray())
                };
            }
        }

        /// <summary>
        /// The last <paramref name="count"/> bars of <paramref name="periodMinutes"/> minutes of a symbol, oldest first, the last one
        /// ending at its current bid. Where the symbol has ticks a bar is made of its ticks (their first, highest, lowest and last bid
        /// and their number; with none it stays at the bid before it); before them a walk back from the first tick's bid, the same
        /// for a symbol and period whichever bars are asked for. With <paramref name="toMs"/>, the <paramref name="count"/> bars
        /// opened before it, as far back as 10000 bars.
        /// </summary>
        public JsonObject GetTrendBars(string symbolName, int periodMinutes, int count, long? toMs = null)
        {
            lock (_sync)
            {
                MoveToNow();
                Instrument instrument = _instruments.FirstOrDefault(i => i.Name == symbolName) ?? throw new RequestFailedException("UnknownSymbol", "The symbol is not offered");
                periodMinutes = Math.Clamp(periodMinutes, 1, 43200);
                count = Math.Clamp(count, 1, 1000);
                var random = new Random(symbolName.Aggregate(periodMinutes, (hash, c) => hash * 31 + c));
                decimal step = instrument.Step * (decimal)Math.Max(1, Math.Sqrt(periodMinutes)) * 3;
                long period = TimeSpan.FromMinutes(periodMinutes).Ticks;
                long lastOpen = DateTime.UtcNow.Ticks / period * period;
                long end = toMs == null ? lastOpen : Math.Min(lastOpen, (DateTimeOffset.FromUnixTimeMilliseconds(toMs.Value).UtcDateTime.Ticks - 1) / period * period);
                long oldest = Math.Max(lastOpen - (HistoryBars - 1) * period, end - (count - 1) * period);
                var bars = new JsonNode[Math.Max(0, (end - oldest) / period + 1)];
                (long Time, decimal Bid) first = instrument.Ticks[0];
                long firstTickOpen = first.Time / period * period;
                decimal close = first.Bid;
                for (long openTime = firstTickOpen - period; openTime >= oldest; openTime -= period)
                {
                    decimal open = Math.Max(instrument.Step, close + step * random.Next(-5, 6) / 5);
                    decimal high = Math.Max(open, close) + step * random.Next(0, 4) / 5;
                    decimal low = Math.Max(instrument.Step, Math.Min(open, close) - step * random.Next(0, 4) / 5);
                    int volume = random.Next(10, 500);
                    if (openTime <= end)
                    {
                        bars[(openTime - oldest) / period] = Bar(instrument, openTime, open, high, low, close, volume);
                    }

                    close = open;
                }

                long from = Math.Max(firstTickOpen, oldest);
                ILookup<long, decimal> ticks = instrument.Ticks.Where(t => t.Time >= from && t.Time < end + period).ToLookup(t => t.Time / period * period, t => t.Bid);
                decimal bid = instrument.Ticks.TakeWhile(t => t.Time < from).Select(t => t.Bid).DefaultIfEmpty(first.Bid).Last();
                for (long openTime = from; openTime <= end; openTime += period)
                {
                    decimal[] bids = ticks[openTime].DefaultIfEmpty(bid).ToArray();
                    bars[(openTime - oldest) / period] = Bar(instrument, openTime, bids[0], bids.Max(), bids.Min(), bids[^1], ticks[openTime].Count());
                    bid = bids[^1];
                }

                return new JsonObject { ["trendBars"] = new JsonArray(bars) };
            }
        }

        /// <summary>
        /// The symbol's dynamic leverage: the leverage of each tier of a position's volume in USD, from the symbol's highest (on the
        /// first million) down to a tenth of it (above 25 million).
        /// </summary>
        public JsonObject GetDynamicLeverage(string symbolName)
        {
            Instrument instrument = _instruments.FirstOrDefault(i => i.Name == symbolName) ?? throw new RequestFailedException("UnknownSymbol", "The symbol is not offered");
            (long Volume, int Divisor)[] tiers = { (1_000_000, 1), (5_000_000, 2), (25_000_000, 5), (0, 10) };
            return new JsonObject
            {
                ["tiers"] = new JsonArray(tiers.Select(t => (JsonNode)new JsonObject
                {
                    ["volume"] = t.Volume == 0 ? null : t.Volume,
                    ["leverage"] = instrument.MaxLeverage / t.Divisor
                }).ToArray())
            };
        }

        public bool Offers(string symbolName)
        {
            return _instruments.Any(i => i.Name == symbolName);
        }

        private static JsonObject Bar(Instrument instrument, long openTime, decimal open, decimal high, decimal low, decimal close, int volume)
        {
            return new JsonObject
            {
                ["openTime"] = new DateTimeOffset(openTime, TimeSpan.Zero).ToUnixTimeMilliseconds(),
                ["open"] = Math.Round(open, instrument.Digits),
                ["high"] = Math.Round(high, instrument.Digits),
                ["low"] = Math.Round(low, instrument.Digits),
                ["close"] = Math.Round(close, instrument.Digits),
                ["volume"] = volume
            };
        }

        private void MoveToNow()
        {
            int seconds = Math.Min(60, (int)(DateTime.UtcNow - _lastMoveUtc).TotalSeconds);
            for (int second = 1; second <= seconds; second++)
            {
                foreach (Instrument instrument in _instruments)
                {
                    instrument.Move(_lastMoveUtc.AddSeconds(second), instrument.Step * _random.Next(-3, 4));
                }
            }

            _lastMoveUtc = _lastMoveUtc.AddSeconds(seconds);
        }

        private sealed class Instrument
        {
            public Instrument(long id, string name, string description, string baseAsset, string quoteAsset, int digits, decimal bid, decimal spread, int maxLeverage)
            {
                Id = id;
                Name = name;
                Description = description;
                BaseAsset = baseAsset;
                QuoteAsset = quoteAsset;
                Digits = digits;
                Bid = bid;
                Spread = spread;
                Step = (decimal)Math.Pow(10, -digits) * (digits == 3 || digits == 5 ? 10 : 1);
                MaxLeverage = maxLeverage;
            }

            public long Id { get; }
            public string Name { get; }
            public string Description { get; }
            public string BaseAsset { get; }
            public string QuoteAsset { get; }
            public int Digits { get; }
            public decimal Spread { get; }
            public decimal Step { get; }
            public decimal Bid { get; private set; }
            public int MaxLeverage { get; }

            /// <summary>Metals (gold), crypto (bitcoin) or forex: the class the symbol is traded in, with its lot size.</summary>
            public string AssetClass => BaseAsset == "XAU" ? "Metals" : BaseAsset == "BTC" ? "Crypto" : "Forex";

            /// <summary>Each move of the bid, oldest first.</summary>
            public List<(long Time, decimal Bid)> Ticks { get; } = new List<(long Time, decimal Bid)>();

            /// <summary>
            /// The ticks of the day up to <paramref name="now"/>: a walk back from the bid, a move of up to a few steps about once a
            /// minute, as far in an hour as the walk of the hourly bars before them goes.
            /// </summary>
            public void KeepPastDay(DateTime now)
            {
                var random = new Random((int)Id);
                var bids = new decimal[86401];
                bids[0] = Bid;
                for (int second = 1; second < bids.Length; second++)
                {
                    bids[second] = Math.Max(Step, bids[second - 1] - (random.Next(60) == 0 ? Step * random.Next(-3, 4) : 0));
                }

                for (int second = bids.Length - 1; second >= 0; second--)
                {
                    if (second == bids.Length - 1 || bids[second] != bids[second + 1])
                    {
                        Ticks.Add((now.AddSeconds(-second).Ticks, bids[second]));
                    }
                }
            }

            /// <summary>Moves the bid by <paramref name="change"/> (to a step at the least), kept as a tick when it moved.</summary>
            public void Move(DateTime time, decimal change)
            {
                decimal bid = Math.Max(Step, Bid + change);
                if (bid != Bid)
                {
                    Bid = bid;
                    Ticks.Add((time.Ticks, bid));
                }
            }

            public JsonObject Describe()
            {
                return new JsonObject
                {
                    ["id"] = Id,
                    ["name"] = Name,
                    ["description"] = Description,
                    ["baseAsset"] = BaseAsset,
                    ["quoteAsset"] = QuoteAsset,
                    ["digits"] = Digits,
                    ["assetClass"] = AssetClass,
                    ["lotSize"] = AssetClass == "Forex" ? 100000 : AssetClass == "Metals" ? 100 : 1
                };
            }
        }
    }
}
