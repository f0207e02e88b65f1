/*
 * Declares a settable UnloadImmediate flag paired with an Updated event.
 */
using System;

namespace Common.Domain.ChartSource
{
    public interface IChartSourceImmediateUnloadProvider
    {
        bool UnloadImmediate { get; set; }

        event Action Updated;
    }
}
