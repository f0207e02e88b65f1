using System;
using Common.Domain.Equality;
using Common.Domain.Symbols.TradingSessions;

namespace Common.Domain.Symbols
{
    public interface ISymbol : INotifyUpdatedEvent
    {
        long Id { get; }

        string Name { get; }

        string Description { get; }

        int Digits { get; }

        IAsset BaseAsset { get; }

        IAsset QuoteAsset { get; }

        /// <summary>
        /// Empty when the providers do not cover the symbol.
        /// </summary>
        string TradingCentralAlias { get; }

        string AutochartistAlias { get; }

        /// <summary>
        /// Zone the trading intervals and holidays are given in.
        /// </summary>
        TimeZoneInfo ScheduleTimeZone { get; }

        bool MarketIsAlwaysOpen { get; }

        /// <summary>
        /// Weekly intervals in seconds from Sunday 00:00 of the schedule zone, sorted by start.
        /// </summary>
        ISymbolTradingInterval[] TradingIntervals { get; }

        /// <summary>
        /// Sorted by start time.
        /// </summary>
        ISymbolHoliday[] Holidays { get; }

        /// <summary>
        /// The asset class the symbol belongs to (Forex, Metals, Crypto …), as the broker lists it.
        /// </summary>
        string AssetClass { get; }

        /// <summary>
        /// The volume of one lot, in units.
        /// </summary>
        decimal LotSize { get; }
    }
}
