// Stand-in for the broker's depth of market feed: a symbol's order book, levels a few pips apart around its moving bid and ask, computed on each request.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class MarketDepth
    {
        private const int LevelCount = 5;

        private readonly Market _market;

        public MarketDepth(Market market)
        {
            _market = market;
        }

        /// <summary>
        /// The bid levels below the current bid and the ask levels above the current ask, each a pip further out; the volume
        /// resting at a level changes each second and grows with its distance from the price.
        /// </summary>
        public JsonObject Get(string symbolName)
        {
            JsonNode quote = _market.GetQuotes()["quotes"].AsArray().FirstOrDefault(q => (string)q["symbolName"] == symbolName)
                ?? throw new RequestFailedException("UnknownSymbol", "The symbol is not offered");
            int digits = (int)_market.GetSymbols()["symbols"].AsArray().First(s => (string)s["name"] == symbolName)["digits"];
            decimal pip = (decimal)Math.Pow(10, -digits) * (digits == 3 || digits == 5 ? 10 : 1);
            var random = new Random(symbolName.Aggregate((int)(DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond), (hash, c) => hash * 31 + c));
            return new JsonObject
            {
                ["bids"] = Levels((decimal)quote["bid"], -pip, digits, random),
                ["asks"] = Levels((decimal)quote["ask"], pip, digits, random)
            };
        }

        private static JsonArray Levels(decimal price, decimal step, int digits, Random random)
        {
            return new JsonArray(Enumerable.Range(0, LevelCount).Select(i => (JsonNode)new JsonObject
            {
                ["price"] = Math.Round(price + step * i, digits),
                ["volume"] = random.Next(1, 10) * 100000m * (i + 1)
            }).ToArray());
        }
    }
}
