/*
 * Holds one panel's id, its chart context, the source of its price digits and its price (Y)
 * transformation. Setting a different transformation instance, directly or through MoveByPrice,
 * raises the panel's price-change event.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Context
{
    public sealed class PanelContext : IPanelContext
    {
        private IYTransformation _yTransformation;

        public PanelContext(int panelId, IChartContext chartContext, IValueSource<int> scalePrecisionValueSource)
        {
            PanelId = panelId;
            ChartContext = chartContext;
            ScalePrecisionValueSource = scalePrecisionValueSource;
            PriceTransformationChangedEvent = new ListenerEvent<IPriceTransformationChangedListener>(l => l.OnYTransformationChanged());
        }

        public int PanelId { get; }

        public IChartContext ChartContext { get; }

        public IValueSource<int> ScalePrecisionValueSource { get; }

        public ListenerEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent { get; }

        public IYTransformation YTransformation
        {
            get => _yTransformation;
            set
            {
                // The check is by reference, so an equal new instance still raises the event.
                if (ReferenceEquals(_yTransformation, value))
                {
                    return;
                }

                _yTransformation = value;
                PriceTransformationChangedEvent.Raise();
            }
        }

        /// <summary>
        /// Shifts the visible prices up by <paramref name="priceDelta"/>.
        /// </summary>
        public void MoveByPrice(double priceDelta)
        {
            var transformation = YTransformation;
            // Nothing moves before a transformation is set or for a zero delta.
            if (transformation == null || priceDelta == 0)
            {
                return;
            }

            // The price delta is turned into pixels as the gap between the pixels of price 0 and
            // of priceDelta. If price 0 sits at 500 px and 1.5 at 440 px, the view moves by 60 px.
            var pixels = transformation.GetPixelByPrice(0) - transformation.GetPixelByPrice(priceDelta);
            YTransformation = transformation.MoveByPixels(pixels);
        }
    }
}
