using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.StrategyProviders.Trading;

namespace Common.Domain.Copy.Followers.Performance
{
    /// <summary>
    /// How a copying performed, from its own history: its time-weighted return at each point of its equity history (the growth
    /// of its equity between moves of money, chained, so that money moved in or out is no gain or loss), its deals and its balance.
    /// </summary>
    public sealed class FollowerPerformance
    {
        public FollowerPerformance(IReadOnlyList<FollowerEquityPoint> points, IReadOnlyList<StrategyProviderDeal> deals)
        {
            var rois = new List<Roi.Roi>();
            decimal growth = 1;
            decimal invested = 0;
            foreach (FollowerEquityPoint point in points)
            {
                if (invested > 0)
                {
                    growth *= point.Equity / invested;
                }

                rois.Add(new Roi.Roi(point.DateTime, (double)Math.Round((growth - 1) * 100, 2)));
                invested = point.Equity + point.Transfer;
            }

            Rois = rois;
            AllTimeTwroiRate = growth - 1;
            Deals = deals;
            Balance = points.Sum(p => p.Transfer) + deals.Sum(d => d.NetPL);
        }

        /// <summary>The return since the copying started at each point, in percent.</summary>
        public IReadOnlyList<Roi.Roi> Rois { get; }

        /// <summary>The time-weighted return since the copying started, as a rate (0.05 is 5%).</summary>
        public decimal AllTimeTwroiRate { get; }

        /// <summary>The copying's deals, newest first.</summary>
        public IReadOnlyList<StrategyProviderDeal> Deals { get; }

        /// <summary>The money moved in less the money moved out, with the deals' results.</summary>
        public decimal Balance { get; }
    }
}
