/*
 * Declares a command that handles either trend-bar or tick source data and carries a settable
 * Offset.
 */
using Common.Domain.ChartSource;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceCommand
    {
        int Offset { get; set; }

        void Handle(TrendBarsSourceData trendBarsSourceData);

        void Handle(TicksSourceData ticksSourceData);
    }
}
