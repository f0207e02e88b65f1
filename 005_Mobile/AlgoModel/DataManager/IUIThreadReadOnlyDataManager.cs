using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The loaded bars of a chart as read on the UI thread: one entry per bar in each series, oldest first.
    /// </summary>
    public interface IUIThreadReadOnlyDataManager
    {
        int RecordCount { get; }

        IReadOnlyList<DateTimeOffset> OpenTime { get; }

        IReadOnlyList<double> Open { get; }

        IReadOnlyList<double> High { get; }

        IReadOnlyList<double> Low { get; }

        IReadOnlyList<double> Close { get; }

        IReadOnlyList<double> TickVolume { get; }
    }
}
