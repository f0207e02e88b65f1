/*
 * Draws the time axis of the closing-deal chart. Date labels are laid out left to right, each with
 * a short tick line at its grid position, and a line is drawn along the top edge. Nothing is drawn
 * until IsDataLoaded is true and ZoomParameters and ViewPort are set. Setting IsDataLoaded to true
 * triggers a redraw. CrossPlatformXAxis picks the grid index for each label position, and the
 * transformation calculator converts it to a user date and a pixel.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Axes;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    /// <summary>
    /// Register gives the Java class name that layout XML uses for this view.
    /// </summary>
    [Register("ctrader.ClosingDealDateTimeLineView")]
    public class ClosingDealDateTimeLineView : ViewWithLogs
    {
        private readonly float _distanceBetweenLabels;
        private readonly float _firstLabelOffset;
        private readonly XAxisDateLabelBuilder _labelBuilder;
        private readonly float _lineHeight;

        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache =
            new Dictionary<StringPaintKeyKey, Rect>();

        private readonly float _topOffset;
        private bool _isDataLoaded;

        /// <summary>
        /// Dimensions are read only when the application resources exist. Otherwise the offsets,
        /// the line height, the label spacing and TextSize stay at 0.
        /// </summary>
        public ClosingDealDateTimeLineView(Context context, IAttributeSet attrs) : base(
            context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;
            _labelBuilder = new XAxisDateLabelBuilder();
            if (resources != null)
            {
                _topOffset = 3.ToPixelsFloat();
                _firstLabelOffset = resources.GetDimension(Resource.Dimension.XAxisFirstLabelOffset);
                _lineHeight = resources.GetDimension(Resource.Dimension.LineHeight);
                _distanceBetweenLabels = resources.GetDimension(Resource.Dimension.XAxisDistanceBetweenLabels);
                TextSize = resources.GetDimension(Resource.Dimension.TradeTextSize);
            }
        }

        public float TextSize { get; set; }

        public IZoomParameters ZoomParameters { get; set; }
        public DateTimeTransformation DateTimeTransformation { get; set; }

        [UsedImplicitly]
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; set; }

        /// <summary>
        /// Only a true value invalidates. Setting false does not redraw, but it makes later Draw
        /// calls return early.
        /// </summary>
        [UsedImplicitly]
        public bool IsDataLoaded
        {
            get => _isDataLoaded;
            set
            {
                _isDataLoaded = value;
                if (IsDataLoaded)
                {
                    Invalidate();
                }
            }
        }

        [UsedImplicitly]
        public IViewPort ViewPort { get; set; }

        /// <summary>
        /// This overrides Draw itself and never calls base.Draw, so the base View drawing does not
        /// run for this view.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            if (!IsDataLoaded)
            {
                return;
            }

            if (ZoomParameters == null)
            {
                return;
            }

            if (canvas == null)
            {
                return;
            }

            if (ViewPort == null)
            {
                return;
            }


            var width = Width;


            DateTime? previousDate = null;

            var linePaint = PaintCache.Instance
                .GetImmutableStrokePaint(ColorExtensions.ColorFromResourceId(Resource.Color.DateTimeLabelLineColor));
            linePaint.StrokeWidth = 1;

            var timeLabelsPaintKey = PaintFactory.CreateForText(
                ColorExtensions.ColorFromResourceId(Resource.Color.DateTimeLabelColor),
                TextSize
            );

            var textPaint = PaintCache.Instance.GetImmutablePaint(timeLabelsPaintKey);
            // The sample string stands for a widest-case label. Its measured width is what
            // GetGridIndex uses to choose grid positions.
            var maxLabelWidth = textPaint.MeasureText("99 XXX 99:99, UTC+99");
            var indexDistanceForVerticalGridLines =
                ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);

            var localTimeOffset = DateTimeTransformationCalculator.UserTimeOffset();
            // x advances by the measured label width plus the label spacing on every pass, even
            // when a label is skipped. Example: a first offset of 10, a 60-wide label and a
            // spacing of 20 give a next x of 90. The loop also stops when no grid index is found
            // or the index passes the last visible one.
            for (double x = _firstLabelOffset; x <= width;)
            {
                var gridIndex = CrossPlatformXAxis.GetGridIndex(DateTimeTransformationCalculator,
                    DateTimeTransformation,
                    x,
                    maxLabelWidth,
                    indexDistanceForVerticalGridLines);

                if (gridIndex == null)
                {
                    break;
                }

                if (gridIndex > ViewPort.MaxVisibleIndex)
                {
                    break;
                }

                var dateToPrint =
                    DateTimeTransformationCalculator.GetUserDateTimeByIndex(gridIndex.Value);
                // previousDate holds the last label actually drawn and is passed to the builder
                // together with the new date.
                var formattedDate = _labelBuilder.FormatDate(
                    dateToPrint,
                    previousDate,
                    localTimeOffset
                );

                var textSize = timeLabelsPaintKey.GetTextBounds(formattedDate, _textBoundsCache);

                // A label is drawn only if it fits fully before the right edge. Its tick is drawn
                // at the pixel of the grid index, which can differ from x.
                if (x + textSize.Width() < width)
                {
                    // The text baseline sits one text height below the top offset, so the label
                    // hangs under the top border line.
                    var yCoordinate = _topOffset + textSize.Height();
                    canvas.DrawText(formattedDate,
                        (float)x,
                        yCoordinate,
                        textPaint);
                    var gridX = DateTimeTransformationCalculator.GetPixelByIndex(DateTimeTransformation,
                        gridIndex.Value);
                    canvas.DrawLine((float)gridX, 0, (float)gridX, _lineHeight, linePaint);
                    previousDate = dateToPrint;
                }

                x += textSize.Width() + _distanceBetweenLabels;
            }

            // The border spans the full width and is drawn after the labels and ticks.
            canvas.DrawLine(0, 0, Width, 0, linePaint);
        }
    }
}
