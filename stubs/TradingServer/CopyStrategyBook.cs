// Stand-in for the trading of a copy strategy's own account: its open positions in the market's symbols, opened at the market's
// prices and closed at a target or a stop, its closed deals and its balance, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    /// <summary>
    /// Holds one position in each of the strategy's symbols. Each time it is advanced it reads the market's quotes: a position
    /// whose price has moved <see cref="TargetSteps"/> steps its way or <see cref="StopSteps"/> steps against it is closed
    /// (its P&amp;L, in US dollars, goes into the balance and its deal is told to the caller) and a new one is opened at the
    /// market, the same way after a target, the other way after a stop. Deals before the server started are made up once.
    /// The broker charges the strategy no swap or commission, as it charges none on the users' accounts.
    /// </summary>
    public sealed class CopyStrategyBook
    {
        private const int TargetSteps = 12;
        private const int StopSteps = 8;

        private readonly Market _market;
        private readonly decimal _volumeFee;
        private readonly Dictionary<string, Instrument> _instruments = new Dictionary<string, Instrument>();
        private readonly List<Position> _positions = new List<Position>();
        private readonly List<JsonObject> _deals = new List<JsonObject>();
        private Dictionary<string, (decimal Bid, decimal Ask)> _quotes;
        private long _lastPositionId;

        /// <param name="volumeFee">What the strategy's copiers pay per million US dollars of volume copied.</param>
        public CopyStrategyBook(Market market, long strategyId, decimal balance, decimal volumeFee, params (string SymbolName, int Volume)[] holdings)
        {
            _market = market;
            _volumeFee = volumeFee;
            _lastPositionId = strategyId * 1000000;
            foreach (JsonNode symbol in market.GetSymbols()["symbols"].AsArray())
            {
                _instruments[(string)symbol["name"]] = new Instrument((string)symbol["baseAsset"], (int)symbol["digits"]);
            }

            Balance = balance;
            ReadQuotes();
            var random = new Random((int)strategyId);
            DateTime closing = DateTime.UtcNow;
            for (int i = 0; i < 12; i++)
            {
                closing = closing.AddHours(-random.Next(2, 48));
                (string symbolName, int volume) = holdings[random.Next(holdings.Length)];
                _deals.Add(Deal(symbolName, random.Next(2) == 0 ? "Buy" : "Sell", volume, Math.Round((decimal)(random.NextDouble() * 500 - 200), 2),
                    closing.AddHours(-random.Next(1, 72)), closing, BaseToUsd(symbolName, _quotes[symbolName].Bid)));
            }

            foreach ((string symbolName, int volume) in holdings)
            {
                Open(symbolName, random.Next(2) == 0 ? "Buy" : "Sell", volume);
            }
        }

        /// <summary>The balance after the deals, in US dollars.</summary>
        public decimal Balance { get; private set; }

        /// <summary>The balance and the open positions' P&amp;L at the quotes last read.</summary>
        public decimal Equity => Balance + _positions.Sum(Profit);

        /// <summary>Reads the quotes and closes the positions that reached their target or stop; each closed deal goes to <paramref name="closed"/>.</summary>
        public void Advance(Action<JsonObject> closed)
        {
            ReadQuotes();
            foreach (Position position in _positions.ToList())
            {
                decimal steps = (Price(position, closing: true) - position.EntryPrice) / _instruments[position.SymbolName].Step * Sign(position.Side);
                if (steps < TargetSteps && steps > -StopSteps)
                {
                    continue;
                }

                decimal profit = Profit(position);
                _positions.Remove(position);
                Balance += profit;
                JsonObject deal = Deal(position.SymbolName, position.Side, position.Volume, profit, position.OpenTime, DateTime.UtcNow,
                    BaseToUsd(position.SymbolName, Price(position, closing: true)));
                _deals.Insert(0, deal);
                closed(deal);
                Open(position.SymbolName, steps > 0 ? position.Side : Opposite(position.Side), position.Volume);
            }
        }

        public JsonObject Describe()
        {
            return new JsonObject
            {
                ["positions"] = new JsonArray(_positions.Select(p => (JsonNode)new JsonObject
                {
                    ["id"] = p.Id,
                    ["symbolName"] = p.SymbolName,
                    ["tradeSide"] = p.Side,
                    ["volume"] = p.Volume,
                    ["entryPrice"] = p.EntryPrice,
                    ["profit"] = Profit(p),
                    ["openTime"] = p.OpenTime,
                    ["swap"] = 0m,
                    ["commission"] = 0m,
                    ["mirroringCommission"] = -VolumeFee(p.Volume, BaseToUsd(p.SymbolName, Price(p, closing: true))),
                    ["partnerCommission"] = 0m
                }).ToArray()),
                ["deals"] = new JsonArray(_deals.Select(d => (JsonNode)d.DeepClone()).ToArray()),
                ["balance"] = Balance,
                ["equity"] = Equity
            };
        }

        /// <summary>The strategy's volume fee on a volume of the base asset worth the rate in US dollars, rounded to cents.</summary>
        public decimal VolumeFee(decimal volume, decimal baseToUsdConversionRate) => Math.Round(_volumeFee * volume * baseToUsdConversionRate / 1000000, 2);

        private void ReadQuotes()
        {
            _quotes = _market.GetQuotes()["quotes"].AsArray().ToDictionary(q => (string)q["symbolName"], q => ((decimal)q["bid"], (decimal)q["ask"]));
        }

        private void Open(string symbolName, string side, int volume)
        {
            var position = new Position(++_lastPositionId, symbolName, side, volume, DateTime.UtcNow);
            position.EntryPrice = Price(position, closing: false);
            _positions.Add(position);
        }

        /// <summary>A buy opens at the ask and closes at the bid, a sell the other way round.</summary>
        private decimal Price(Position position, bool closing)
        {
            (decimal bid, decimal ask) = _quotes[position.SymbolName];
            return (position.Side == "Buy") == closing ? bid : ask;
        }

        /// <summary>The P&amp;L at the quotes in US dollars: a symbol quoted in another currency against the dollar is converted at its price.</summary>
        private decimal Profit(Position position)
        {
            decimal price = Price(position, closing: true);
            decimal profit = (price - position.EntryPrice) * position.Volume * Sign(position.Side);
            return Math.Round(_instruments[position.SymbolName].BaseAsset == "USD" ? profit / price : profit, 2);
        }

        /// <summary>What a volume of the symbol's base asset is worth in US dollars at the price: the price itself for a symbol quoted in dollars.</summary>
        private decimal BaseToUsd(string symbolName, decimal price) => _instruments[symbolName].BaseAsset == "USD" ? 1 : price;

        private static int Sign(string side) => side == "Buy" ? 1 : -1;

        private static string Opposite(string side) => side == "Buy" ? "Sell" : "Buy";

        private static JsonObject Deal(string symbolName, string side, int size, decimal netPL, DateTime openingTime, DateTime closingTime, decimal baseToUsdConversionRate)
        {
            return new JsonObject
            {
                ["symbolName"] = symbolName,
                ["side"] = side,
                ["size"] = size,
                ["netPL"] = netPL,
                ["openingTime"] = openingTime,
                ["closingTime"] = closingTime,
                ["baseToUsdConversionRate"] = baseToUsdConversionRate
            };
        }

        private sealed class Instrument
        {
            public Instrument(string baseAsset, int digits)
            {
                BaseAsset = baseAsset;
                Step = (decimal)Math.Pow(10, 1 - digits);
            }

            public string BaseAsset { get; }

            /// <summary>The pip: ten of the prices' last digit, as each symbol is quoted to a tenth of a pip (EURUSD's 0.0001, gold's 0.1).</summary>
            public decimal Step { get; }
        }

        private sealed class Position
        {
            public Position(long id, string symbolName, string side, int volume, DateTime openTime)
            {
                Id = id;
                SymbolName = symbolName;
                Side = side;
                Volume = volume;
                OpenTime = openTime;
            }

            public long Id { get; }

            public string SymbolName { get; }

            public string Side { get; }

            public int Volume { get; }

            public DateTime OpenTime { get; }

            public decimal EntryPrice { get; set; }
        }
    }
}
