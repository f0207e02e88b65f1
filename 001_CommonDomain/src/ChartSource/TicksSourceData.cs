/*
 * Wraps tick data as chart source data, keying each tick by its time; Create builds another
 * instance of this type over other ticks for the base class.
 */
using System.Collections.Generic;
using Common.Domain.TickData;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    public sealed class TicksSourceData : ChartSourceData<ITickData>
    {
        public TicksSourceData(IEnumerable<ITickData> ticks) : base(ticks, tick => new DateTimeKey(tick.Time))
        {
        }

        protected override IChartSourceData Create(IEnumerable<ITickData> items)
        {
            return new TicksSourceData(items);
        }
    }
}
