/*
 * One indicator line: its values as a data series, how it looks, and the panel it belongs to.
 */
using Common.Domain.DataSeries;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorLineViewModel
    {
        IPanelContext PanelContext { get; }

        WritableDataSeries<double> DataSeries { get; }

        IndicatorLine Line { get; }
    }
}
