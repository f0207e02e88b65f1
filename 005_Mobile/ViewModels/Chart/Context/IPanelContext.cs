using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// One chart panel's vertical state: its price mapping and the chart it belongs to.
    /// </summary>
    public interface IPanelContext
    {
        int PanelId { get; }

        IChartContext ChartContext { get; }

        /// <summary>Setting it tells the listeners of <see cref="PriceTransformationChangedEvent"/>.</summary>
        IYTransformation YTransformation { get; set; }

        ListenerEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent { get; }

        IValueSource<int> ScalePrecisionValueSource { get; }

        void MoveByPrice(double priceDelta);
    }
}
