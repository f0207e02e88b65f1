/*
 * Draws an indicator series as one connected, anti-aliased polyline across the visible index
 * range. An Android Path starts at the first value that is not NaN and joins each later value with
 * a straight segment. NaN values are skipped without breaking the line, so gaps are bridged. The
 * drawing is wrapped in SystemTrace.Measure, and the Path is disposed after it is drawn.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.TestTools.Performance;
using Common.Domain.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    public class SolidLineView : LineViewBase
    {
        public SolidLineView(Context context, IIndicatorLineViewModel indicatorLineViewModel)
            : base(context, indicatorLineViewModel)
        {
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
                return;
            
            var dateTimeTransformation = ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = ChartContext.DateTimeTransformationCalculator;
            var yTransformation = PanelContext.YTransformation;            

            using (SystemTrace.Measure())
            {
                var maxVisibleIndex = ChartContext.ViewPort.MaxVisibleIndex;
                var minVisibleIndex = ChartContext.ViewPort.XCoordinate.Index;

                using (var path = new Path())
                {
                    // Only the first real point may use MoveTo. Example: values [NaN, 5, NaN, 7]
                    // give a MoveTo at index 1 and a LineTo at index 3, one straight segment
                    // across the gap.
                    var shouldMoveTo = true;

                    for (int i = minVisibleIndex; i <= maxVisibleIndex; i++)
                    {
                        var xPosition = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, i);
                        var yValue = IndicatorLineViewModel.DataSeries[i];
                        // Skipping a NaN does not reset shouldMoveTo, so the line continues past
                        // it.
                        if (double.IsNaN(yValue)) continue;

                        var yPosition = yTransformation.GetPixelByPrice(yValue);

                        if (shouldMoveTo)
                        {
                            path.MoveTo((float) xPosition, (float) yPosition);

                            shouldMoveTo = false;
                        }
                        else
                        {
                            path.LineTo((float) xPosition, (float) yPosition);
                        }
                    }

                    // The paint is taken after the path is built. If every visible value is NaN,
                    // the path stays empty and nothing visible is drawn.
                    var lineParameters = LineParametersConverter.Instance.Convert(IndicatorLineViewModel.Line.LineParameters);
                    var paint = PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(lineParameters);

                    canvas.DrawPath(path, paint);
                }
            }
        }
    }
}
