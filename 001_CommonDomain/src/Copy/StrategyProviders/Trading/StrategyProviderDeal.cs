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
    }
}
