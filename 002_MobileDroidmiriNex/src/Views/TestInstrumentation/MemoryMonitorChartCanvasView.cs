/*
 * Draws a memory-monitor chart from four series of doubles: tracking-object counts as a line with
 * a gradient fill, allocations per period as vertical bars, managed memory as a second line, and
 * collections as diamond markers along the bottom edge. Each bindable series setter stores the
 * list, recomputes the value ranges and invalidates the view. OnDraw then maps samples to pixels
 * with index-to-x and value-to-y transforms and adds labelled scales at the right, left and
 * centre. The point list and path are static, so each builder clears its buffer and its result
 * must be drawn before the next builder runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Chart;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    [Register("ctrader.MemoryMonitorChartCanvasView")]
    public class MemoryMonitorChartCanvasView : View
    {
        private const int InfoTextSize = 10;
        /// <summary>
        /// Shared by every instance; CreateStrokePoints clears and refills it on each call, so a
        /// returned list is valid only until the next call.
        /// </summary>
        private static readonly List<PointF> StrokePointsInstance = new List<PointF>();
        /// <summary>
        /// Shared scratch path reset by both path builders, which is why the allocation bars are
        /// drawn before the collection markers rebuild it.
        /// </summary>
        private static readonly Path PathInstance = new Path();

        private readonly Color _allocatedObjectsLineColor = Resource.Color.cTrader_lightTeal.ColorFromResourceId();
        private readonly Paint _allocatedObjectsTextPaint;
        private readonly Color _collectedObjectsLineColor = Resource.Color.cTrader_lightYellow.ColorFromResourceId();
        private readonly Paint.FontMetrics _fontMetrics;
        private readonly Color _managedMemoryLineColor = 2131034174.ColorFromResourceId();
        private readonly Paint _managedMemoryTextPaint;
        private readonly Color _memoryTrackingObjectsLineColor = 2131034167.ColorFromResourceId();
        private readonly Paint _trackingObjectsTextPaint;
        private IReadOnlyList<double> _memoryTrackingObjectsPoints;
        private IReadOnlyList<double> _managedMemoryPoints;
        private IReadOnlyList<double> _allocatedObjectsPoints;
        private IReadOnlyList<double> _collectedObjectsPoints;
        /// <summary>
        /// Ranges set by CalculateMinMax; each drives the y mapping and scale labels of its series,
        /// and each keeps its last value while its series is null.
        /// </summary>
        private MinMax _pointMinMaxForTrackingObjects;
        private MinMax _pointMinMaxForAllocations;
        private MinMax _pointMinMaxForManagedMemory;


        public IReadOnlyList<double> MemoryTrackingObjectsPoints
        {
            get => _memoryTrackingObjectsPoints;

            // Set through the bindings in MemoryMonitorView; each of the four setters recomputes
            // all three ranges, not only its own, then calls Invalidate so OnDraw runs with the
            // new data.
            [UsedImplicitly]
            set
            {
                _memoryTrackingObjectsPoints = value;

                CalculateMinMax();

                Invalidate();
            }
        }

        public IReadOnlyList<double> AllocatedObjectsPoints
        {
            get => _allocatedObjectsPoints;

            [UsedImplicitly]
            set
            {
                _allocatedObjectsPoints = value;

                CalculateMinMax();

                Invalidate();
            }
        }

        public IReadOnlyList<double> CollectedObjectsPoints
        {
            get => _collectedObjectsPoints;

            [UsedImplicitly]
            set
            {
                _collectedObjectsPoints = value;

                CalculateMinMax();

                Invalidate();
            }
        }

        public IReadOnlyList<double> ManagedMemoryUsedPoints
        {
            get => _managedMemoryPoints;

            [UsedImplicitly]
            set
            {
                _managedMemoryPoints = value;

                CalculateMinMax();

                Invalidate();
            }
        }

        public MemoryMonitorChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // All three paints share the 10 sp size; the allocation paint is right-aligned because
            // its scale sits at the right edge.
            _allocatedObjectsTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither)
            {
                Color = _allocatedObjectsLineColor,
                TextSize = (int) TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics),
                TextAlign = Paint.Align.Right
            };

            _trackingObjectsTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither)
            {
                Color = _memoryTrackingObjectsLineColor,
                TextSize = (int) TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics),
                TextAlign = Paint.Align.Left
            };

            _managedMemoryTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither)
            {
                Color = _managedMemoryLineColor,
                TextSize = (int) TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics),
                TextAlign = Paint.Align.Left
            };

            // One set of metrics serves every scale because all paints share the text size.
            _fontMetrics = _allocatedObjectsTextPaint.GetFontMetrics();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Nothing is drawn until tracking data exists.
            if (MemoryTrackingObjectsPoints == null || MemoryTrackingObjectsPoints.Count == 0)
            {
                return;
            }

            var trackingObjectsStrokePoints = CreateStrokePoints(MemoryTrackingObjectsPoints, _pointMinMaxForTrackingObjects);

            var gradientStartColor = _memoryTrackingObjectsLineColor.AddTransparency(20);
            var gradientStopColor = Android.Resource.Color.Transparent.ColorFromResourceId();
            // Both the fill and the stroke read the shared point list before the managed-memory
            // call below clears it.
            canvas.DrawGradient(trackingObjectsStrokePoints, gradientStartColor, gradientStopColor);
            canvas.DrawStroke(trackingObjectsStrokePoints, _memoryTrackingObjectsLineColor);

            var allocatedObjectsLinesPath = CreateVerticalLinesPath(_allocatedObjectsPoints, _pointMinMaxForAllocations);
            canvas.DrawStroke(allocatedObjectsLinesPath, _allocatedObjectsLineColor.AddTransparency(70));

            var managedMemoryStrokePoints = CreateStrokePoints(_managedMemoryPoints, _pointMinMaxForManagedMemory);
            canvas.DrawStroke(managedMemoryStrokePoints, _managedMemoryLineColor);

            var collectedObjectsDotPath = CreateCollectedObjectsPath(_collectedObjectsPoints);
            canvas.DrawStroke(collectedObjectsDotPath, _collectedObjectsLineColor);

            // Allocation ticks run leftward from the right edge, tracking ticks rightward from the
            // left edge, managed-memory ticks rightward from the centre.
            DrawScale(canvas, Width, Width - 15, _pointMinMaxForAllocations, _allocatedObjectsTextPaint);
            DrawScale(canvas, 0, 15, _pointMinMaxForTrackingObjects, _trackingObjectsTextPaint);
            DrawScale(canvas, Width / 2, Width / 2 + 15, _pointMinMaxForManagedMemory, _managedMemoryTextPaint);
        }

        private void DrawScale(Canvas canvas, int startX, int stopX, MinMax minMax, Paint paint)
        {
            var textHeight = (int) Math.Ceiling(_fontMetrics.Descent - _fontMetrics.Ascent);

            // Text sits a third of the tick length past the tick's end: ticks from 0 to 15 put
            // labels at 20, ticks from Width to Width - 15 at Width - 20.
            var textLeft = stopX + (stopX - startX) / 3;

            // With a non-zero range, the top and bottom ticks carry max and min truncated to int;
            // the max baseline is lowered so the text's top meets y 0.
            if (minMax.Delta != 0)
            {
                var min = ((int) minMax.Min).ToString();
                var max = ((int) minMax.Max).ToString();
                var topLineY = (int) (textHeight - _fontMetrics.Descent);

                canvas.DrawLine(startX, 0, stopX, 0, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                canvas.DrawText(max, textLeft, topLineY, paint);

                canvas.DrawLine(startX, Height - 1, stopX, Height - 1, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                canvas.DrawText(min, textLeft, Height, paint);
            }

            // A flat series gets only this middle tick; a Delta above 0 and up to 10 gets only top
            // and bottom. Min 100 with Delta 50 labels the middle 125.
            if (minMax.Delta > 10 || minMax.Delta == 0)
            {
                var middle = ((int) (minMax.Min + minMax.Delta / 2)).ToString();
                canvas.DrawLine(startX, Height / 2f, stopX, Height / 2f, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                // Half the text height less the descent centres the label on the middle tick.
                canvas.DrawText(middle, textLeft, Height / 2 + textHeight / 2 - _fontMetrics.Descent, paint);
            }
        }

        private List<PointF> CreateStrokePoints(IReadOnlyList<double> data, MinMax minMax)
        {
            var indexToPixelsTransformation = new IndexToPixelsTransformation(Width, data.Count);
            var yTransformation = YTransformationFactory.Create(minMax.Min, minMax.Max, Height);

            StrokePointsInstance.Clear();

            for (var i = 0; i < data.Count; i++)
            {
                var x = indexToPixelsTransformation.GetPixelByIndex(i);
                var y = (float) yTransformation.GetPixelByPrice(data[i]);
                StrokePointsInstance.Add(new PointF(x, y));
            }

            return StrokePointsInstance;
        }

        private Path CreateCollectedObjectsPath(IReadOnlyList<double> data)
        {
            // X spacing uses the tracking series' count, not this series', so markers line up with
            // the tracking line's samples.
            var indexToPixelsTransformation = new IndexToPixelsTransformation(Width, _memoryTrackingObjectsPoints.Count);

            PathInstance.Reset();

            const int dimension = 5;

            for (var i = 0; i < data.Count; i++)
            {
                if (data[i] == 0)
                {
                    continue;
                }

                var x = indexToPixelsTransformation.GetPixelByIndex(i);
                // Markers sit on a fixed row 11 px above the bottom; the four LineTo calls trace a
                // diamond with a 5 px half-width around that point.
                var y = Height - 11f;

                PathInstance.MoveTo(x - dimension, y);
                PathInstance.LineTo(x, y + dimension);
                PathInstance.LineTo(x + dimension, y);
                PathInstance.LineTo(x, y - dimension);
                PathInstance.LineTo(x - dimension, y);
            }

            return PathInstance;
        }

        /// <summary>
        /// With lineHeight 0, the only value OnDraw uses, each line ends at the pixel for value 0;
        /// otherwise it runs lineHeight pixels from the sample.
        /// </summary>
        private Path CreateVerticalLinesPath(IReadOnlyList<double> data, MinMax pointMinMax, int lineHeight = 0)
        {
            var indexToPixelsTransformation = new IndexToPixelsTransformation(Width, data.Count);
            var yTransformation = YTransformationFactory.Create(pointMinMax.Min, pointMinMax.Max, Height);

            PathInstance.Reset();

            for (var i = 0; i < data.Count; i++)
            {
                var x = indexToPixelsTransformation.GetPixelByIndex(i);
                var y = (float) yTransformation.GetPixelByPrice(data[i]);

                PathInstance.MoveTo(x, y);
                PathInstance.LineTo(x, lineHeight == 0 ? (float) yTransformation.GetPixelByPrice(0) : y + lineHeight);
            }

            return PathInstance;
        }

        private void CalculateMinMax()
        {
            if (MemoryTrackingObjectsPoints != null)
            {
                _pointMinMaxForTrackingObjects = MemoryTrackingObjectsPoints.GetMinMax();
            }

            // The allocation range is updated only once both allocated and collected series are
            // set, though only the allocated series feeds it.
            if (AllocatedObjectsPoints != null && CollectedObjectsPoints != null)
            {
                _pointMinMaxForAllocations = AllocatedObjectsPoints.GetMinMax();
            }

            if (ManagedMemoryUsedPoints != null)
            {
                _pointMinMaxForManagedMemory = ManagedMemoryUsedPoints.GetMinMax();
            }
        }
    }
}
