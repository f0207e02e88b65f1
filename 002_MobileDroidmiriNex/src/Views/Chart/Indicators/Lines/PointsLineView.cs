/*
 * Draws an indicator series as filled dots, one circle per visible index with a value, centered at
 * that index's x pixel and the value's y pixel. The radius is read once from a dimension resource
 * in the constructor. The paint is a fill paint from PaintCache, built from the converted line
 * parameters. LineViewBase triggers redraws.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    public class PointsLineView : LineViewBase
    {
        private readonly float _pointRadius;

        public PointsLineView(Context context, IIndicatorLineViewModel indicatorLineViewModel) : base(context, indicatorLineViewModel)
        {
            // If Resources is null, _pointRadius keeps its default of 0f.
            if (Resources != null)
                _pointRadius = Resources.GetDimension(Resource.Dimension.PointIndicatorPointSize);
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
                return;

            var yTransformation = PanelContext.YTransformation;
            var dateTimeTransformation = ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = ChartContext.DateTimeTransformationCalculator;

            var maxVisibleIndex = ChartContext.ViewPort.MaxVisibleIndex;            
            
            var lineParameters = LineParametersConverter.Instance.Convert(IndicatorLineViewModel.Line.LineParameters);
            // A fill paint, unlike the stroke paints of the other line views, so each circle is
            // drawn solid.
            var paint = PaintCache.Instance.GetImmutableFillPaint(lineParameters);

            var minVisibleIndex = ChartContext.ViewPort.XCoordinate.Index;
            for (var index = minVisibleIndex; index <= maxVisibleIndex; index++)
            {
                var xCoordinate = (float) dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, index);
                var value = IndicatorLineViewModel.DataSeries[index];
                // NaN values are skipped, so that index gets no dot.
                if (double.IsNaN(value)) continue;

                var yCoordinate = (float) yTransformation.GetPixelByPrice(value);
                canvas.DrawCircle(xCoordinate, yCoordinate, _pointRadius, paint);
            }
        }
    }
}
