/*
 * Lists the kinds of chart frame period, numbered 0 to 4.
 */
namespace Common.Domain.ChartFrames
{
    public enum ChartFramePeriodType
    {
        TimeFrame = 0,

        TickFrame = 1,

        RenkoFrame = 2,

        RangeFrame = 3,

        HeikinAshiFrame = 4
    }
}
