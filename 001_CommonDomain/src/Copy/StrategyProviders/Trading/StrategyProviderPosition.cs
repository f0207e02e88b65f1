using System;
using Common.Domain.Traders;

namespace Common.Domain.Copy.StrategyProviders.Trading
{
    /// <summary>
    /// An open position of a strategy as the copy trading service shows it to copiers.
    /// </summary>
    public sealed class StrategyProviderPosition
    {
        public string SymbolName { get; set; }

        public TradeSide TradeSide { get; set; }

        public decimal Volume { get; set; }

        public decimal EntryPrice { get; set; }

        public decimal Profit { get; set; }

        public DateTime OpenTime { get; set; }
    }
}
