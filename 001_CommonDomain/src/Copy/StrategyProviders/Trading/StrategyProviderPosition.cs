using System;
using Common.Domain.Traders;

namespace Common.Domain.Copy.StrategyProviders.Trading
{
    /// <summary>
    /// An open position of a strategy as the copy trading service shows it to copiers.
    /// </summary>
    public sealed class StrategyProviderPosition
    {
        public long Id { get; set; }

        public string SymbolName { get; set; }

        public TradeSide TradeSide { get; set; }

        public decimal Volume { get; set; }

        public decimal EntryPrice { get; set; }

        public decimal Profit { get; set; }

        public DateTime OpenTime { get; set; }

        /// <summary>The swap charged so far, in the strategy's deposit currency (negative when charged).</summary>
        public decimal Swap { get; set; }

        /// <summary>The broker's commission, negative when charged.</summary>
        public decimal Commission { get; set; }

        /// <summary>The commission its copiers pay the provider on it (the strategy's volume fee), negative when charged.</summary>
        public decimal MirroringCommission { get; set; }

        /// <summary>The commission of the partner who brought the provider, negative when charged.</summary>
        public decimal PartnerCommission { get; set; }
    }
}
