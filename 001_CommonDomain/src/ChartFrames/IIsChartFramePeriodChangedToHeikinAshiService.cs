/*
 * Compares an old and a new frame period to tell whether the change is to Heikin-Ashi.
 */
namespace Common.Domain.ChartFrames
{
    public interface IIsChartFramePeriodChangedToHeikinAshiService
    {
        bool IsChartFramePeriodChangedToHeikinAshi(ChartFramePeriod oldChartFramePeriod,
            ChartFramePeriod newChartFramePeriod);
    }
}
