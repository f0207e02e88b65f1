/*
 * Creates a chart-source token for each symbol and frame period, and reloads a symbol.
 */
using Common.Domain.ChartFrames;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceRepository
    {
        IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod);
        void ReloadAsync(string symbolName);
    }
}
