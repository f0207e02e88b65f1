/*
 * Keeps the chart's current frame period, starting at a time frame of 60, and raises Selected when
 * it changes.
 */
using System;
using Common.Domain.ChartFrames;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    [Export(typeof(IChartFramePeriodSelectionService))]
    public sealed class ChartFramePeriodSelectionService : IChartFramePeriodSelectionService
    {
        public ChartFramePeriod Current { get; private set; } = new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 60);

        public event Action<ChartFramePeriod> Selected;

        public void Select(ChartFramePeriod chartFramePeriod)
        {
            // Null or an equal period is ignored, so Selected fires only on a real change.
            if (chartFramePeriod == null || chartFramePeriod.Equals(Current))
            {
                return;
            }

            Current = chartFramePeriod;
            Selected?.Invoke(chartFramePeriod);
        }
    }
}
