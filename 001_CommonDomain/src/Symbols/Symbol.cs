/*
 * Immutable symbol built from server data. Its base and quote assets are derived from its id, and
 * it follows a fixed weekly schedule in UTC. Its aliases for outside services are simply its name.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Listeners;
using Common.Domain.Symbols.Aliases;
using Common.Domain.Symbols.TradingSessions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A symbol of the broker. Its market is open from Sunday 22:00 to Friday 22:00 UTC, crypto around the clock. The
    /// signal providers know it by its name.
    /// </summary>
    public sealed class Symbol : ISymbol, ISymbolAliases
    {
        /// <summary>
        /// Offsets in seconds counted from Sunday 00:00. 79200 is Sunday 22:00, 511200 is Friday
        /// 22:00 (five days plus 22 hours), and 604800 is a full week.
        /// </summary>
        private const int SundayEvening = 22 * 3600;
        private const int FridayEvening = 5 * 24 * 3600 + 22 * 3600;
        private const int WeekEnd = 7 * 24 * 3600;

        private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();

        public Symbol(long id, string name, string description, int digits, string baseAsset, string quoteAsset, string assetClass = null, decimal lotSize = 1m)
        {
            AssetClass = assetClass;
            LotSize = lotSize;
            Id = id;
            Name = name;
            Description = description;
            Digits = digits;
            // Ids 2n and 2n+1 keep the assets of different symbols distinct. Symbol 7 gets base
            // asset 14 and quote asset 15.
            BaseAsset = new Asset(id * 2, baseAsset, digits);
            // The quote asset always has 2 digits, whatever the symbol's own digits are.
            QuoteAsset = new Asset(id * 2 + 1, quoteAsset, 2);
            // Only a base asset of exactly BTC counts as always open. Such a symbol gets one
            // interval spanning the whole week; all others get the Sunday-to-Friday interval.
            MarketIsAlwaysOpen = baseAsset == "BTC";
            TradingIntervals = MarketIsAlwaysOpen
                ? new ISymbolTradingInterval[] { new SymbolTradingInterval(0, WeekEnd) }
                : new ISymbolTradingInterval[] { new SymbolTradingInterval(SundayEvening, FridayEvening) };
        }

        public event Action Updated;

        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

        public long Id { get; }

        public string Name { get; }

        public string SymbolName => Name;

        public string Description { get; }

        public int Digits { get; }

        public IAsset BaseAsset { get; }

        public IAsset QuoteAsset { get; }

        public string TradingCentralAlias => Name;

        public string AutochartistAlias => Name;

        public TimeZoneInfo ScheduleTimeZone => TimeZoneInfo.Utc;

        public bool MarketIsAlwaysOpen { get; }

        public ISymbolTradingInterval[] TradingIntervals { get; }

        /// <summary>
        /// Always empty.
        /// </summary>
        public ISymbolHoliday[] Holidays { get; } = Array.Empty<ISymbolHoliday>();

        public string AssetClass { get; }

        public decimal LotSize { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
