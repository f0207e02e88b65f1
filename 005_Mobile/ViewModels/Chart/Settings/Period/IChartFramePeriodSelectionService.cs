using System;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// The chart period the user picked last; the chart follows <see cref="Selected"/>.
    /// </summary>
    public interface IChartFramePeriodSelectionService
    {
        ChartFramePeriod Current { get; }

        event Action<ChartFramePeriod> Selected;

        void Select(ChartFramePeriod chartFramePeriod);
    }
}
