/*
 * Lists chart drawing styles, numbered explicitly from 0 to 6.
 */
namespace Common.Domain.Chart
{
    public enum ChartPlotType
    {
        Bars = 0,

        CandleSticks = 1,

        Line = 2,

        Dots = 3,

        Area = 4,

        OhlcChart = 5,

        StepLineChart = 6
    }
}
