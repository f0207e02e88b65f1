/*
 * Draws an indicator series as a histogram: for each visible index with a value, a vertical stroke
 * runs from the value's pixel height to the pixel height of price zero. LineViewBase supplies the
 * panel and chart contexts and invalidates the view when transforms, viewport or data change, so
 * OnDraw reads all state afresh on each pass.
 */
using Android.Content;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    public class HistogramLineView : LineViewBase
    {
        public HistogramLineView(Context context, IIndicatorLineViewModel indicatorLineViewModel)
            : base(context, indicatorLineViewModel)
        {
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
                return;

            var yTransformation = PanelContext.YTransformation;
            var dateTimeTransformation = ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = ChartContext.DateTimeTransformationCalculator;

            var maxVisibleIndex = ChartContext.ViewPort.MaxVisibleIndex;
            // The zero baseline is computed once per draw, so positive values give bars above it
            // and negative values give bars below it.
            var zeroYPosition = (float) yTransformation.GetPixelByPrice(0);

            var lineParameters = Mobile.Droid.miriNex.Converters.LineParametersConverter.Instance.Convert(IndicatorLineViewModel.Line.LineParameters);
            var paint = PaintCache.Instance.GetImmutableStrokePaint(lineParameters);

            var minVisibleIndex = ChartContext.ViewPort.XCoordinate.Index;
            // The range is inclusive at both ends, from the viewport's first index up to
            // MaxVisibleIndex.
            for (var index = minVisibleIndex; index <= maxVisibleIndex; index++)
            {
                var xPosition = (float) dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, index);

                var value = IndicatorLineViewModel.DataSeries[index];
                // NaN marks a missing value, so that index is left empty instead of drawing a bar.
                if (double.IsNaN(value)) continue;

                var yPosition = (float) yTransformation.GetPixelByPrice(value);

                canvas.DrawLine(xPosition, yPosition, xPosition, zeroYPosition, paint);
            }
        }
    }
}
