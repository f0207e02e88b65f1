/*
 * Draws right-aligned value labels for the ROI chart's vertical axis and publishes their vertical
 * positions. Setting MinMax or resizing rebuilds a value-to-pixel transformation, shares it with
 * an ICanvasContext if one is set, and recomputes how many labels fit, from the height of a sample
 * label. OnDraw walks down from the top in equal steps and asks the transformation for the value
 * at each step. It formats each value with FormatText and draws all labels right-aligned to the
 * widest one. Finally it stores the positions in LabelPositions and raises LabelPositionsChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axes
{
    [Register("ctrader.RoiChartYAxis")]
    public class RoiChartYAxis : ViewWithLogs
    {
        /// <summary>
        /// Sample used only to measure label height; widths come from each real label.
        /// </summary>
        private const string LongestLabelText = "10000.00%";
        private readonly float _minimumDistanceBetweenLabels;
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private ICanvasContext _canvasContext;
        private float _distanceBetweenLabelsInPixels;
        private MinMax _minMax;
        private int _visibleLabelCount;
        private IYTransformation _yTransformation;
        /// <summary>
        /// Composite format applied with the invariant culture to each value; the default "{0}"
        /// prints the raw double, and setting FormatText only redraws without recomputing layout.
        /// </summary>
        private string _formatText = "{0}";

        public float[] LabelPositions { get; private set; } = Array.Empty<float>();

        public RoiChartYAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;
            _minimumDistanceBetweenLabels = resources.GetDimension(Resource.Dimension.chartYAxisMinimumDistanceBetweenLabels);
        }

        public string FormatText
        {
            get
            {
                return _formatText;
            }
            [UsedImplicitly]
            set
            {
                _formatText = value;
                Invalidate();
            }
        }

        public MinMax MinMax
        {
            get { return _minMax; }
            [UsedImplicitly]
            set
            {
                _minMax = value;
                UpdateInternalProperties();
            }
        }

        public event Action LabelPositionsChanged;

        private void SetYTransformation(IYTransformation yTransformation)
        {
            _yTransformation = yTransformation;
            if (_canvasContext != null)
            {
                _canvasContext.YTransformation = _yTransformation;
            }
        }

        private void UpdateInternalProperties()
        {
            // An invalid range or zero height yields a null transformation, which also clears the
            // context's copy and makes OnDraw return without drawing or publishing.
            var yTransformation = TryCreateYTransformation(MinMax);
            SetYTransformation(yTransformation);
            UpdateVisibleLabelCount(MinMax);
            Invalidate();
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            UpdateInternalProperties();
        }

        private IYTransformation TryCreateYTransformation(MinMax minMax)
        {
            // Rejects a zero height, a zero Delta and a Min of double.MaxValue.
            if (Height == 0 || minMax.Delta == 0 || minMax.Min == double.MaxValue)
            {
                return null;
            }

            var maxLabelHeight = GetMaxLabelHeight();
            var halfMaxLabelHeight = maxLabelHeight * 0.5;
            // The pixel span passed to the factory is the height less one label height, and the
            // wrapper adds a half-label offset; for example, Height 200 and label height 20 give a
            // span of 180 and an offset of 10.
            var yTransformation = YTransformationFactory.Create(minMax.Min, minMax.Max, Height - maxLabelHeight, 0);
            return new YTransformationWithOffset(yTransformation, halfMaxLabelHeight);
        }

        private void UpdateVisibleLabelCount(MinMax minMax)
        {
            _visibleLabelCount = 0;
            if (minMax.Min == double.MaxValue || minMax.Delta == 0 || Height == 0)
            {
                return;
            }

            var maxLabelHeight = GetMaxLabelHeight();

            var visibleLabelCount = LabelDistanceCalculator.CalculateVisibleLabelCount(
                maxLabelHeight,
                Height,
                _minimumDistanceBetweenLabels);

            // The count that fits by height is adjusted by LabelDistanceCalculator using the
            // range's Delta before the gap is computed from it.
            _visibleLabelCount = LabelDistanceCalculator.FindBetterVisibleLabelCount(
                        minMax.Delta,
                        visibleLabelCount);

            // The gap is computed once here from the sample label height and reused unchanged in
            // OnDraw.
            _distanceBetweenLabelsInPixels = (float)LabelDistanceCalculator.CalculateMarginBetweenLabels(
                        Height,
                        maxLabelHeight,
                        _visibleLabelCount);
        }

        private int GetMaxLabelHeight()
        {
            var (paintKey, _) = GetTextPaint();
            return paintKey.GetTextBounds(LongestLabelText, _textBoundsCache).Height();
        }

        private static (PaintKey Key, Paint Paint) GetTextPaint()
        {
            var key = PaintFactory.CreateForText(ColorExtensions.ColorFromResourceId(Resource.Color.primaryTextColor));
            return (key, PaintCache.Instance.GetImmutablePaint(key));
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (_yTransformation is null)
            {
                return;
            }

            var labelPositions = new float[_visibleLabelCount];
            if (_visibleLabelCount == 0)
            {
                RaiseLabelPositionsChanged(labelPositions);
                return;
            }

            using (SystemTrace.Measure())
            {
                var yTransformation = _yTransformation;

                var labelsInfo = new LabelInfo[_visibleLabelCount];

                var maxLabelHeight = GetMaxLabelHeight();
                var halfMaxLabelHeight = maxLabelHeight / 2f;
                // The first label sits half a label height below the top, and each step adds a
                // label height plus the gap; for example, label height 20 and gap 30 give
                // positions 10, 60 and 110.
                var labelPositionY = 0f + halfMaxLabelHeight;

                var (paintKey, textPaint) = GetTextPaint();

                for (var i = 0; i < _visibleLabelCount; i++)
                {
                    var labelInfo = CreateLabelInfo(yTransformation, labelPositionY, paintKey, halfMaxLabelHeight);
                    labelsInfo[i] = labelInfo;

                    // The published position is the pixel whose value the label shows; the text
                    // baseline is placed half a label height lower, so the text is centred on it.
                    labelPositions[i] = labelPositionY;
                    
                    labelPositionY += maxLabelHeight + _distanceBetweenLabelsInPixels;
                }
                DrawLabels(canvas, labelsInfo, textPaint);
            }

            RaiseLabelPositionsChanged(labelPositions);
        }

        private static void DrawLabels(Canvas canvas, IReadOnlyCollection<LabelInfo> labels, Paint textPaint)
        {
            // Right-aligns the labels: each starts at the widest label's width minus its own, so
            // widths 50 and 70 start at x 20 and 0 and both end at 70.
            var largestLabelWidthInPixels = labels.Count > 0 ? labels.Max(info => info.TextWidth) : 0;
            foreach (var labelInfo in labels)
            {
                canvas.DrawText(labelInfo.Text, largestLabelWidthInPixels - labelInfo.TextWidth, labelInfo.PositionY, textPaint);
            }
        }

        private LabelInfo CreateLabelInfo(IYTransformation yTransformation, float y, PaintKey paintKey,
            float halfMaxLabelHeight)
        {
            // Each label's value is read back from the transformation at the label's own pixel.
            var price = yTransformation.GetPriceByPixel(y);
            var labelText = string.Format(CultureInfo.InvariantCulture, FormatText, price);

            var labelTextWidth = paintKey.GetTextBounds(labelText, _textBoundsCache).Width();
            return new LabelInfo(labelText, labelTextWidth, y + halfMaxLabelHeight);
        }

        private void RaiseLabelPositionsChanged(float[] labelPositions)
        {
            LabelPositions = labelPositions;
            LabelPositionsChanged.Raise();
        }

        /// <summary>
        /// Stores the context and at once passes it the current transformation, which is null until
        /// a valid range and height have been seen.
        /// </summary>
        public void SetCanvasContext(ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            SetYTransformation(_yTransformation);
        }
    }
}
