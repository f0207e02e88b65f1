using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>
    /// The indicators added to the chart, in the order they were added.
    /// </summary>
    public interface IChartIndicatorsService
    {
        IReadOnlyList<ChartIndicator> Items { get; }

        /// <summary>Raised after an indicator is added or removed.</summary>
        event Action Changed;

        ChartIndicator Add(string name);

        void Remove(ChartIndicator indicator);
    }
}
