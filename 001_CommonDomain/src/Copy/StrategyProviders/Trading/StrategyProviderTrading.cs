using System.Collections.Generic;

namespace Common.Domain.Copy.StrategyProviders.Trading
{
    /// <summary>
    /// A strategy's open positions and closed deals, newest deal first.
    /// </summary>
    public sealed class StrategyProviderTrading
    {
        public IReadOnlyList<StrategyProviderPosition> Positions { get; set; } = new StrategyProviderPosition[0];

        public IReadOnlyList<StrategyProviderDeal> Deals { get; set; } = new StrategyProviderDeal[0];

        /// <summary>The strategy's balance after its deals.</summary>
        public decimal Balance { get; set; }
    }
}
