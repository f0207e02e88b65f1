/*
 * Wraps trend bars as chart source data, keying each bar by its OpenTime; Create builds another
 * instance of this type over other bars.
 */
using System.Collections.Generic;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    public sealed class TrendBarsSourceData : ChartSourceData<TrendBar>
    {
        public TrendBarsSourceData(IEnumerable<TrendBar> trendBars) : base(trendBars, bar => bar.OpenTime)
        {
        }

        protected override IChartSourceData Create(IEnumerable<TrendBar> items)
        {
            return new TrendBarsSourceData(items);
        }
    }
}
