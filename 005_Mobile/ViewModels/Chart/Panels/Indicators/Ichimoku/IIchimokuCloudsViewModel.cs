/*
 * The two Senkou Span series between which an Ichimoku cloud is filled, as writable data series.
 */
using Common.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public interface IIchimokuCloudsViewModel
    {
        WritableDataSeries<double> SenkouSpanAClouds { get; }

        WritableDataSeries<double> SenkouSpanBClouds { get; }
    }
}
