/*
 * Draws the date labels under the ROI chart and publishes where their centres fall. Setting MinMax
 * or resizing recomputes how many labels fit, from the width of a sample longest label, and
 * rebuilds the date-to-pixel transformation. That transformation is also pushed into an
 * ICanvasContext when one is set. OnDraw lays labels out left to right, formats the date under
 * each one, stores their centres in LabelPositions and raises LabelPositionsChanged.
 * SetCanvasContext and MinMax can come in either order, since each path hands the current
 * transformation to the context.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Views.Canvas;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axes
{
    [Register("ctrader.RoiChartXAxis")]
    public class RoiChartXAxis : ViewWithLogs
    {
        /// <summary>
        /// Sample text measured to size every label slot; the real label text is measured
        /// separately while drawing.
        /// </summary>
        private const string LongestLabelText = "12 MMM 2018";
        private readonly float _minimumDistanceBetweenLabels;
        private readonly float _topOffset;
        /// <summary>
        /// Passed to GetTextBounds so bounds of text measured before are reused across draws.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private ICanvasContext _canvasContext;
        private IRoiDateTimeTransformation _dateTimeTransformation;
        private float _distanceBetweenLabelsInPixels;
        private MinMax<DateTime> _minMax;
        private int _visibleLabelCount;

        /// <summary>
        /// Starts empty and is replaced by a new array each time OnDraw publishes positions;
        /// subscribers read it after LabelPositionsChanged.
        /// </summary>
        public float[] LabelPositions { get; private set; } = Array.Empty<float>();

        public RoiChartXAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;
            _topOffset = resources.GetDimension(Resource.Dimension.smallMargin);
            _minimumDistanceBetweenLabels = resources.GetDimension(Resource.Dimension.chartXAxisMinimumDistanceBetweenLabels);
        }

        public MinMax<DateTime> MinMax
        {
            get { return _minMax; }
            [UsedImplicitly]
            set
            {
                _minMax = value;
                UpdateInternalProperties();
            }
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            UpdateInternalProperties();
        }

        public event Action LabelPositionsChanged;

        /// <summary>
        /// Both the label count and the transformation are recomputed from the current MinMax and
        /// Width before Invalidate schedules OnDraw, which needs both.
        /// </summary>
        private void UpdateInternalProperties()
        {
            UpdateVisibleLabelCount();
            RecreateDateTimeTransformation();
            Invalidate();
        }

        private void RecreateDateTimeTransformation()
        {
            // An invalid range or zero width keeps the previous transformation instead of clearing
            // it; UpdateVisibleLabelCount has already set the count to 0, so OnDraw then publishes
            // an empty LabelPositions.
            if (!IsMinMaxValid() || Width == 0)
            {
                return;
            }

            var newDateTimeTransformation =
                new RoiDateTimeTransformation(MinMax.Min, MinMax.Max, Width);
            SetDateTimeTransformation(newDateTimeTransformation);
        }

        private bool IsMinMaxValid()
        {
            // Min equal to DateTime.MaxValue or to default(DateTime) counts as no range, as does
            // Max equal to Min; only a zero tick span is rejected, not a negative one.
            if (MinMax.Min == DateTime.MaxValue)
            {
                return false;
            }

            if (MinMax.Min == default)
            {
                return false;
            }
            var dateTimeSpan = MinMax.Max - MinMax.Min;
            return dateTimeSpan.Ticks != 0;
        }

        private void UpdateVisibleLabelCount()
        {
            _visibleLabelCount = 0;
            if (!IsMinMaxValid() || Width == 0)
            {
                return;
            }

            // Every slot is sized by the sample label's width, so the count depends only on Width,
            // that width and the minimum gap, never on the actual dates.
            var longestLabelWidth = GetMaxLabelWidth();

            _visibleLabelCount = LabelDistanceCalculator.CalculateVisibleLabelCount(
                        longestLabelWidth,
                        Width,
                        _minimumDistanceBetweenLabels);

            // Provisional gap; OnDraw recomputes it from the first real label's width.
            _distanceBetweenLabelsInPixels = (float)LabelDistanceCalculator.CalculateMarginBetweenLabels(
                        Width,
                        longestLabelWidth,
                        _visibleLabelCount);
        }

        private float GetMaxLabelWidth()
        {
            var (_, paint) = GetTextPaint();
            return paint.MeasureText(LongestLabelText);
        }

        private static (PaintKey Key, Paint Paint) GetTextPaint()
        {
            var key = PaintFactory.CreateForText(ColorExtensions.ColorFromResourceId(Resource.Color.primaryTextColor));
            return (key, PaintCache.Instance.GetImmutablePaint(key));
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (_dateTimeTransformation is null)
            {
                return;
            }

            // Published even when no label fits, so listeners get an empty array; when the
            // transformation is null, nothing is published and LabelPositions keeps its last
            // value.
            var labelPositions = new float[_visibleLabelCount];
            if (_visibleLabelCount == 0)
            {
                RaiseLabelPositionsChanged(labelPositions);
                return;
            }

            using (SystemTrace.Measure())
            {
                var labelPositionX = 0f;

                var (paintKey, textPaint) = GetTextPaint();

                var halfLongestPossibleLabelWidth = textPaint.MeasureText(LongestLabelText) / 2f;

                for (var i = 0; i < _visibleLabelCount; i++)
                {
                    // The date shown is the one at the middle of the sample-width slot starting at
                    // labelPositionX, not at the left edge where the text is drawn.
                    var cur = labelPositionX + halfLongestPossibleLabelWidth;
                    var text = XAxisDateLabelBuilder.FormatDate(_dateTimeTransformation.GetUserDateTimeByPixel(cur));

                    var bounds = paintKey.GetTextBounds(text, _textBoundsCache);

                    var textY = _topOffset + bounds.Height();

                    canvas.DrawText(text, labelPositionX, textY, textPaint);

                    var labelTextWidth = bounds.Width();
                    // The published position is the centre of the drawn text; for example, a label
                    // drawn at x 120 with width 80 reports 160.
                    labelPositions[i] = labelPositionX + (labelTextWidth / 2f);

                    if (i == 0)
                    {
                        // After the first label is measured, the gap is recomputed from its real
                        // width and the width less 2 converted with ToPixels, then used for the
                        // following labels; each later label advances by its own real width.
                        _distanceBetweenLabelsInPixels = (float)LabelDistanceCalculator.CalculateMarginBetweenLabels(
                            Width - 2d.ToPixels().ToInt(),
                            labelTextWidth,
                            _visibleLabelCount);
                    }

                    labelPositionX += labelTextWidth + _distanceBetweenLabelsInPixels;
                }
            }

            RaiseLabelPositionsChanged(labelPositions);
        }

        private void RaiseLabelPositionsChanged(float[] labelPositions)
        {
            LabelPositions = labelPositions;
            LabelPositionsChanged.Raise();
        }

        /// <summary>
        /// Stores the context and at once passes it the current transformation, which is still null
        /// if no valid range and width have been seen.
        /// </summary>
        public void SetCanvasContext(ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            SetDateTimeTransformation(_dateTimeTransformation);
        }

        /// <summary>
        /// The one place the transformation changes, keeping the field and the context's
        /// DateTimeTransformation in step.
        /// </summary>
        private void SetDateTimeTransformation(IRoiDateTimeTransformation dateTimeTransformation)
        {
            _dateTimeTransformation = dateTimeTransformation;
            if (_canvasContext != null)
            {
                _canvasContext.DateTimeTransformation = dateTimeTransformation;
            }
        }
    }
}
