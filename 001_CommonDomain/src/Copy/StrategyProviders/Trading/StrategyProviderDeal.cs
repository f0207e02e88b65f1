using System;
using Common.Domain.Traders;

namespace Common.Domain.Copy.StrategyProviders.Trading
{
    /// <summary>
    /// A closed deal of a strategy.
    /// </summary>
    public sealed class StrategyProviderDeal
    {
        public string SymbolName { get; set; }

        public TradeSide Side { get; set; }

        public decimal Size { get; set; }

        public decimal NetPL { get; set; }

        public DateTime? OpeningTime { get; set; }

        public DateTime? ClosingTime { get; set; }

        /// <summary>What a unit of the symbol's base asset was worth in US dollars when the deal closed.</summary>
        public decimal BaseToUsdConversionRate { get; set; }

        /// <summary>The commission the deal was charged (negative), in the deposit currency.</summary>
        public decimal Commission { get; set; }
    }
}
