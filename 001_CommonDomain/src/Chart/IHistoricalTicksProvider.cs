using Common.Domain.TickData;
using System;

namespace Common.Domain.Chart
{
    /// <summary>
    /// Loads ticks for a task; Loaded carries the provider, the ticks and a DateTime.
    /// </summary>
    public interface IHistoricalTicksProvider
    {
        event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;
        void StopLoading();
        void GetTickData(LoadTickDataTask task);
    }
}
