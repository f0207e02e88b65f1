/*
 * Draws a vertical time marker at the x pixel that the chart context's transformation gives for
 * DateTime. When ShowLabel is set, it also draws a bordered label with that time in the user's
 * zone inside the x-axis band. In that case the line stops at the top of the label. Every property
 * setter and every transformation-change callback calls Invalidate, so OnDraw recomputes the
 * position each frame. Label spacing dimensions are read only in OnAttachedToWindow, so they are
 * zero until the view is attached.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.TestTools.Performance;
using MvvmCross.Binding.Attributes;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    [Register("ctrader.DateTimeLineView")]
    public class DateTimeLineView : ViewWithLogs, IDateTimeTransformationChangedListener
	{
        public DateTimeLineView(Context context, IAttributeSet attrs)
        : base(context, attrs)
        {
            // The line color comes from the layout's color attribute, or 0 when it is absent. The
            // width comes from the default provider. The using declaration disposes the typed
            // array when the constructor ends.
            using var typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.DateTimeLineView);
            _lineParameters = new LineParameters(typedArray.GetColor(Resource.Styleable.DateTimeLineView_android_color,
                                    default(int)), DefaultLineWidthProvider.GetDefaultLineWidthInPixels());
        }

        private DateTime? _dateTime;
        private IChartContext _chartContext;
        private LineParameters _lineParameters;
        private float _cornerRadius;
        private float _labelVerticalPadding;
        private Color _labelBackgroundColor;
        private float _xAxisHeight;
        private float _labelTopOffset;
        private float _xAxisLabelHorizontalPadding;
        private float _yAxisWidth;
        private bool _showLabel;
        /// <summary>
        /// Handed to GetTextBounds as its cache and kept for the life of the view. Each text and
        /// paint pair it stores stays in it.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        public DateTime? DateTime
        {
            get => _dateTime;
            set
            {
                _dateTime = value;
                Invalidate();
            }
        }

        public bool ShowLabel
        {
            get => _showLabel;
            set
            {
                _showLabel = value;
                Invalidate();
            }
        }


        public LineParameters LineParameters
        {
            get => _lineParameters;
            set
            {
                // An equal value returns early, so setting the same parameters causes no redraw.
                if (_lineParameters.Equals(value))
                    return;

                _lineParameters = value;
                Invalidate();
            }
        }

        [MvxSetToNullAfterBinding]
        public IChartContext ChartContext
        {
            get => _chartContext;
            set
            {
                // The old context's listener is removed before the new one is added, so a replaced
                // context stops invalidating this view. A null value leaves the view with no
                // subscription.
                _chartContext?.DateTimeTransformationChangedEvent.RemoveListener(this);
                _chartContext = value;
                _chartContext?.DateTimeTransformationChangedEvent.AddListener(this, true);
                Invalidate();
            }
        }

        public Color LabelBackgroundColor
        {
            get => _labelBackgroundColor;
            set
            {
                _labelBackgroundColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Called by the chart context's event after a pan or zoom, so the marker is redrawn at its
        /// new x pixel.
        /// </summary>
        public void OnDateTimeTransformationChanged() => Invalidate();

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // If Resources is null these fields stay 0, and the label is then laid out with no
            // padding, offset or axis reserve.
            if (Resources != null)
            {
                _labelVerticalPadding = Resources.GetDimension(Resource.Dimension.ChartLabelPadding);
                _cornerRadius = Resources.GetDimension(Resource.Dimension.chart_info_label_corner_radius);
                _xAxisHeight = Resources.GetDimension(Resource.Dimension.ChartXAxisHeight);
                _labelTopOffset = Resources.GetDimension(Resource.Dimension.chart_y_axis_mark_label_top_offset);
                _xAxisLabelHorizontalPadding = Resources.GetDimension(Resource.Dimension.chart_x_axis_label_horizontal_padding);
                _yAxisWidth = Resources.GetDimension(Resource.Dimension.ChartYAxisWidth);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            var timeTransformation = ChartContext?.DateTimeTransformationCalculator;
            var transformation = ChartContext?.DateTimeTransformation;

            // A missing context, transformation, time or canvas draws nothing rather than failing.
            if (transformation == null || timeTransformation == null || DateTime == null || canvas == null)
                return;

            var xPixelOrNull = timeTransformation.GetAbsolutePixelByDateTime(transformation, DateTime.Value);

            // Positions left of 0 or inside the strip of width _yAxisWidth at the right are
            // skipped. For example, with Width 1000 and _yAxisWidth 120, x = 900 draws and x = 950
            // does not.
            if(xPixelOrNull == null || xPixelOrNull < 0 || xPixelOrNull > Width - _yAxisWidth)
                return;

            var xPixel = xPixelOrNull.Value.ToFloat();

            using (SystemTrace.Measure())
            {
                var paint = _lineParameters.CreateLinePaint();

                if (ShowLabel)
                {
                    var textPaintKey = PaintFactory.CreateForText(_lineParameters.Color);
                    var textPaint = PaintCache.Instance.GetImmutablePaint(in textPaintKey);
                    var strokePaint = PaintCache.Instance.GetImmutableStrokeRectanglePaint(_lineParameters.Color);
                    var fillPaint = PaintCache.Instance.GetImmutableFillPaint(LabelBackgroundColor);
                    var nullableTimeOffset = timeTransformation.UtcToUserTime(DateTime.Value);
                    // Hours and minutes come first, followed by day, month and year separated by
                    // dots.
                    var timestamp = nullableTimeOffset.ToString("HH:mm dd.MM.yyyy");

                    Rect textBounds = textPaintKey.GetTextBounds(timestamp, _textBoundsCache);

                    var (left, top, right, bottom) = GetRoundingRectangle(xPixel, textBounds);

                    using var path = new Path();
                    // The line runs only down to the label's top edge, so it does not cross the
                    // label text.
                    path.MoveTo(xPixel, 0);
                    path.LineTo(xPixel, top);

                    canvas.DrawPath(path, paint);


                    // Fill is drawn before stroke so the border stays visible over the background.
                    // DrawRoundRect with separate coordinates needs API 21, so older devices get
                    // square corners.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) {
                        canvas.DrawRoundRect(left, top, right, bottom, _cornerRadius, _cornerRadius, fillPaint);
                    }
                    else {
                        canvas.DrawRect(left, top, right, bottom, fillPaint);
                    }

                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) {
                        canvas.DrawRoundRect(left, top, right, bottom, _cornerRadius, _cornerRadius, strokePaint);
                    }
                    else {
                        canvas.DrawRect(left, top, right, bottom, strokePaint);
                    }

                    var xTextPos = left + _xAxisLabelHorizontalPadding;
                    // DrawText takes a baseline, so adding the text height after the top padding
                    // places the glyphs inside the box.
                    var yTextPos = top + _labelVerticalPadding + textBounds.Height();
                    canvas.DrawText(timestamp, xTextPos, yTextPos, textPaint);
                }
                else
                {
                    // Without a label, the line spans the full view height.
                    using var path = new Path();
                    path.MoveTo(xPixel, 0);
                    path.LineTo(xPixel, Height);
                    canvas.DrawPath(path, paint);
                }
            }
        }

        /// <summary>
        /// Centers the label box on xPixel and clamps its left edge to 0. The width is half of an
        /// int and is divided as an int. For example, xPixel 50 with a text width of 200 gives left
        /// = max(0, -50) = 0 and right = 200 + 2 × padding. The top sits _labelTopOffset below the
        /// start of the x-axis band.
        /// </summary>
        private (float left, float top, float right, float bottom) GetRoundingRectangle(float xPixel, Rect textBounds)
        {
            var left = Math.Max(0, xPixel - textBounds.Width()/2);
            var top = Height - _xAxisHeight + _labelTopOffset;
            var bottom = top + textBounds.Height() + _labelVerticalPadding * 2;
            var right = left + textBounds.Width() + _xAxisLabelHorizontalPadding * 2;

            return (left, top, right, bottom);
        }
    }
}
