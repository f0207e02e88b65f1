/*
 * Tells whether a period change enters Heikin Ashi: true only when the new type is HeikinAshiFrame
 * and the old type is not. A null old period counts as not Heikin Ashi, and a null new period
 * always gives false.
 */
using Core.Container.Attributes;

namespace Common.Domain.ChartFrames
{
    [Export(InstanceKind.SingleInstance, typeof(IIsChartFramePeriodChangedToHeikinAshiService))]
    public class IsChartFramePeriodChangedToHeikinAshiService : IIsChartFramePeriodChangedToHeikinAshiService
    {
        public bool IsChartFramePeriodChangedToHeikinAshi(ChartFramePeriod oldChartFramePeriod, ChartFramePeriod newChartFramePeriod)
        {
            return oldChartFramePeriod?.Type != ChartFramePeriodType.HeikinAshiFrame
                   && newChartFramePeriod?.Type == ChartFramePeriodType.HeikinAshiFrame;
        }
    }
}
