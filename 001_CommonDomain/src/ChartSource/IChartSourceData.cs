/*
 * Declares a chart data buffer that can be counted, cleared, appended to or inserted into from
 * another buffer, cloned and sliced, with lookups between index and open time.
 */
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    public interface IChartSourceData
    {
        int Count { get; }

        void Clear();

        int AddRange(IChartSourceData anotherData);

        int InsertRange(IChartSourceData anotherData);

        IChartSourceData Clone();
        IChartSourceData GetRange(int index, int count);
        DateTimeKey GetOpenTimeByIndex(int index);
        int GetIndexByOpenTime(in DateTimeKey openTime, bool estimate);
        string GetLastDataForLog();
    }
}
