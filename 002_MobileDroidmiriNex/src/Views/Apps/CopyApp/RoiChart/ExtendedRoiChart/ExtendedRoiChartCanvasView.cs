/*
 * Draws the ROI chart's background grid and two extremum dots before the base class paints the ROI
 * curve over them. The owning view pushes grid positions, the shared canvas context and the
 * extremum pixel coordinates in through the setters. Each setter stores its value and calls
 * Invalidate, so the next OnDraw runs Predraw with the latest state. The y transformation comes
 * from that shared context instead of being computed from this view's own height, so the curve,
 * axes and dots all use the same scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
    [Register("mirinex." + nameof(ExtendedRoiChartCanvasView))]
    public class ExtendedRoiChartCanvasView : RoiChartCanvasView
    {
        private ICollection<float> _horizontalLines = Array.Empty<float>();
        private ICollection<float> _verticalLines = Array.Empty<float>();
        private ICanvasContext _canvasContext;
        private PointF _maximumExtremum;
        private PointF _minimumExtremum;

        public ExtendedRoiChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Returns null until SetCanvasContext has been called, and the base OnDraw skips the curve
        /// while this is null.
        /// </summary>
        protected override IYTransformation YTransformation => _canvasContext?.YTransformation;

        public void SetVerticalLines(ICollection<float> verticalLines)
        {
            _verticalLines = verticalLines;
            Invalidate();
        }

        public void SetHorizontalLines(ICollection<float> horizontalLines)
        {
            _horizontalLines = horizontalLines;
            Invalidate();
        }

        protected override void Predraw(Canvas canvas)
        {
            base.Predraw(canvas);

            // The grid is drawn only when both line sets are non-empty, which is why DrawGrid can
            // call First() on the horizontal lines without it throwing.
            if (_verticalLines.Count > 0 && _horizontalLines.Count > 0)
            {
                DrawGrid(canvas);
            }
            
            DrawExtremumLabels(canvas);
        }

        private void DrawExtremumLabels(Canvas canvas)
        {
            // No dots are drawn until both SetMinimumExtremum and SetMaximumExtremum have been
            // called. Once set, neither point is cleared again.
            if (_minimumExtremum == null || _maximumExtremum == null)
            {
                return;
            }
            var textColor = PaintCache.Instance.GetImmutableFillPaint(Resource.Color.profit_copy_chart_text);
            // Both dots use a radius of 2.5 converted with ToPixels, and they are filled with the
            // chart text colour.
            canvas.DrawCircle(_minimumExtremum.X, _minimumExtremum.Y, 2.5.ToPixels().ToFloat(), textColor);
            canvas.DrawCircle(_maximumExtremum.X, _maximumExtremum.Y, 2.5.ToPixels().ToFloat(), textColor);
        }

        private void DrawGrid(Canvas canvas)
        {
            var gridPaint = PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(Resource.Color.profit_chart_grid_line);

            foreach (var positionInPoints in _horizontalLines)
            {
                canvas.DrawLine(0, positionInPoints, Width, positionInPoints, gridPaint);
            }

            // Vertical lines start at the first enumerated horizontal line rather than at the top
            // of the view. For example, with horizontal lines {40, 120, 200} and a height of 300,
            // each vertical line runs from y=40 to y=300.
            var gridLegLength = _horizontalLines.First();
            
            foreach (var gridXInPoints in _verticalLines)
            {
                canvas.DrawLine(gridXInPoints, gridLegLength, gridXInPoints, Height, gridPaint);
            }
        }

        public void SetCanvasContext(ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            Invalidate();
        }

        public void SetMinimumExtremum(double x, double y)
        {
            _minimumExtremum = new PointF((float)x, (float)y);
            Invalidate();
        }

        public void SetMaximumExtremum(double x, double y)
        {
            _maximumExtremum = new PointF((float)x, (float)y);
            Invalidate();
        }
    }
}
