// Stand-in for the broker's symbols and price feed: the symbols every account offers, their prices moving a little each second, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class Market
    {
        private readonly object _sync = new object();
        private readonly Random _random = new Random(7);
        private readonly List<Instrument> _instruments = new List<Instrument>
        {
            new Instrument(1, "EURUSD", "Euro vs US Dollar", "EUR", "USD", 5, 1.08450m, 0.00008m),
            new Instrument(2, "GBPUSD", "British Pound vs US Dollar", "GBP", "USD", 5, 1.26710m, 0.00012m),
            new Instrument(3, "USDJPY", "US Dollar vs Japanese Yen", "USD", "JPY", 3, 151.420m, 0.012m),
            new Instrument(4, "AUDUSD", "Australian Dollar vs US Dollar", "AUD", "USD", 5, 0.65830m, 0.00010m),
            new Instrument(5, "USDCHF", "US Dollar vs Swiss Franc", "USD", "CHF", 5, 0.90410m, 0.00014m),
            new Instrument(6, "USDCAD", "US Dollar vs Canadian Dollar", "USD", "CAD", 5, 1.35520m, 0.00015m),
            new Instrument(7, "XAUUSD", "Gold vs US Dollar", "XAU", "USD", 2, 2318.40m, 0.30m),
            new Instrument(8, "BTCUSD", "Bitcoin vs US Dollar", "BTC", "USD", 2, 67250.00m, 15.00m)
        };
        private DateTime _lastMoveUtc = DateTime.UtcNow;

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
                int seconds = Math.Min(60, (int)(DateTime.UtcNow - _lastMoveUtc).TotalSeconds);
                _lastMoveUtc = _lastMoveUtc.AddSeconds(seconds);
                for (int second = 0; second < seconds; second++)
                {
                    foreach (Instrument instrument in _instruments)
                    {
                        instrument.Bid = Math.Max(instrument.Step, instrument.Bid + instrument.Step * _random.Next(-3, 4));
                    }
                }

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
        /// The last <paramref name="count"/> bars of <paramref name="periodMinutes"/> minutes of a symbol, oldest first, the last one
        /// ending at its current bid: a walk back from that price, the same for a symbol and period every time.
        /// </summary>
        public JsonObject GetTrendBars(string symbolName, int periodMinutes, int count)
        {
            lock (_sync)
            {
                Instrument instrument = _instruments.FirstOrDefault(i => i.Name == symbolName) ?? throw new RequestFailedException("UnknownSymbol", "The symbol is not offered");
                periodMinutes = Math.Clamp(periodMinutes, 1, 43200);
                count = Math.Clamp(count, 1, 1000);
                var random = new Random(symbolName.Aggregate(periodMinutes, (hash, c) => hash * 31 + c));
                decimal step = instrument.Step * (decimal)Math.Max(1, Math.Sqrt(periodMinutes)) * 3;
                DateTime lastOpen = new DateTime(DateTime.UtcNow.Ticks / TimeSpan.FromMinutes(periodMinutes).Ticks * TimeSpan.FromMinutes(periodMinutes).Ticks, DateTimeKind.Utc);
                var bars = new JsonNode[count];
                decimal close = instrument.Bid;
                for (int i = count - 1; i >= 0; i--)
                {
                    decimal open = Math.Max(instrument.Step, close + step * random.Next(-5, 6) / 5);
                    decimal high = Math.Max(open, close) + step * random.Next(0, 4) / 5;
                    decimal low = Math.Max(instrument.Step, Math.Min(open, close) - step * random.Next(0, 4) / 5);
                    bars[i] = new JsonObject
                    {
                        ["openTime"] = new DateTimeOffset(lastOpen.AddMinutes(-(double)periodMinutes * (count - 1 - i))).ToUnixTimeMilliseconds(),
                        ["open"] = Math.Round(open, instrument.Digits),
                        ["high"] = Math.Round(high, instrument.Digits),
                        ["low"] = Math.Round(low, instrument.Digits),
                        ["close"] = Math.Round(close, instrument.Digits),
                        ["volume"] = random.Next(10, 500)
                    };
                    close = open;
                }

                return new JsonObject { ["trendBars"] = new JsonArray(bars) };
            }
        }

        public bool Offers(string symbolName)
        {
            return _instruments.Any(i => i.Name == symbolName);
        }

        private sealed class Instrument
        {
            public Instrument(long id, string name, string description, string baseAsset, string quoteAsset, int digits, decimal bid, decimal spread)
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
            }

            public long Id { get; }
            public string Name { get; }
            public string Description { get; }
            public string BaseAsset { get; }
            public string QuoteAsset { get; }
            public int Digits { get; }
            public decimal Spread { get; }
            public decimal Step { get; }
            public decimal Bid { get; set; }

            public JsonObject Describe()
            {
                return new JsonObject
                {
                    ["id"] = Id,
                    ["name"] = Name,
                    ["description"] = Description,
                    ["baseAsset"] = BaseAsset,
                    ["quoteAsset"] = QuoteAsset,
                    ["digits"] = Digits
                };
            }
        }
    }
}
