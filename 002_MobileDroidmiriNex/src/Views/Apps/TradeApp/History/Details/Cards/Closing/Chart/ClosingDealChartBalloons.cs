/*
 * A FrameLayout that overlays one balloon per closing-deal chart point. For each point,
 * AddBalloons creates and prepares a balloon, measures it, and places it. X comes from the point's
 * time and Y from its price, using the chart transformations. The balloon is then added and, if
 * NeedsManualLayout is set, laid out at once. The Y positions already used in the call are
 * collected so that later balloons are pushed away from earlier ones. Positions are clamped
 * against this layout's Width and Height, so those should already be known when AddBalloons runs.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Localization;
using System.Collections.Generic;
using System.Drawing;
using Mobile.ViewModels.Extensions;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    /// <summary>
    /// Register gives the Java class name under which layout XML can refer to this view.
    /// </summary>
    [Register("ctrader.ClosingDealChartBalloons")]
    public class ClosingDealChartBalloons : FrameLayout
    {
        /// <summary>
        /// Given in dp and converted to pixels with ToPixelsFloat. It is the gap added to both
        /// coordinates of a point before placing its balloon.
        /// </summary>
        private const float MarginFromTriangle = 5;

        public ClosingDealChartBalloons(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;
            TextSize = resources.GetDimension(Resource.Dimension.TradeTextSize);
        }

        public float TextSize { get; set; }

        /// <summary>
        /// When true, each balloon is measured and laid out right after being added, instead of
        /// waiting for a layout pass.
        /// </summary>
        public bool NeedsManualLayout { get; set; }

        public void AddBalloons(
            List<IClosingDealChartPointViewModel> points,
            IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            DateTimeTransformation dateTimeTransformation,
            IYTransformation priceTransformation,
            Color positiveAccentColor,
            Color negativeAccentColor)
        {
            // This list is local to one call. Overlap avoidance therefore only considers balloons
            // added in the same call.
            var takeProfitVerticalPosition = new List<float>();

            foreach (var point in points)
            {
                var balloonView = Create(positiveAccentColor, negativeAccentColor, point);
                var balloonViewBounds = balloonView.MeasureBounds();

                // SetPosition returns the same list it was given, already extended with this
                // balloon's Y.
                takeProfitVerticalPosition = SetPosition(balloonView,
                    balloonViewBounds,
                    dateTimeTransformationCalculator,
                    dateTimeTransformation,
                    priceTransformation,
                    point,
                    takeProfitVerticalPosition);

                AddView(balloonView);

                LayoutIfNeeded(balloonView, balloonViewBounds);
            }
        }

        private List<float> SetPosition(
            View balloonView,
            RectangleF balloonViewBounds,
            IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            IDateTimeTransformation dateTimeTransformation,
            IYTransformation priceTransformation, IClosingDealChartPointViewModel point,
            List<float> balloonsVerticalPositions)
        {
            var balloonWidth = balloonViewBounds.Width;
            var balloonHeight = balloonViewBounds.Height;
            SetXPosition(balloonView, dateTimeTransformationCalculator, dateTimeTransformation, point, balloonWidth);
            SetYPosition(balloonView, priceTransformation, point, balloonsVerticalPositions, balloonHeight);
            return balloonsVerticalPositions;
        }

        /// <summary>
        /// Example: a point at pixel 300 with a 5 px margin gives 305. With a 120-wide balloon in a
        /// 400-wide parent, 305 + 120 &gt; 400, so x becomes 400 − 120 − 1 px = 279.
        /// </summary>
        private void SetXPosition(
            View balloonView,
            IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            IDateTimeTransformation dateTimeTransformation,
            IClosingDealChartPointViewModel point,
            float balloonViewWidth)
        {
            var marginFromTriangle = MarginFromTriangle.ToPixelsFloat();
            var x = dateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, point.Time).ToFloat() + marginFromTriangle;
            if (x + balloonViewWidth > Width)
            {
                // make it left horizontal if X overflow parent width
                x = Width - balloonViewWidth - 1.ToPixelsFloat();
            }
            
            balloonView.SetX(x);
        }
        
        private void SetYPosition(View balloonView,
            IYTransformation priceTransformation,
            IClosingDealChartPointViewModel point,
            List<float> balloonsVerticalPositions,
            float balloonViewHeight)
        {
            var marginFromTriangle = MarginFromTriangle.ToPixelsFloat();
            // The overlap correction runs before the border clamp. The value added to the list is
            // the final Y after both corrections.
            var desiredY = priceTransformation.GetPixelByPrice(point.Price).ToFloat() + marginFromTriangle;
            desiredY = CorrectYPositionIfBalloonOverlapsAnotherBalloons(desiredY, balloonViewHeight, balloonsVerticalPositions);
            desiredY = CorrectYPositionIfBalloonIsOutsideParentViewBorders(desiredY, balloonViewHeight);
            balloonView.SetY(desiredY);
            balloonsVerticalPositions.Add(desiredY);
        }

        /// <summary>
        /// Each earlier Y is checked once, in list order, and the second test sees any change made
        /// by the first. Example with height 40 and an earlier balloon at 100: a desired 120
        /// overlaps from below and moves to 140, while a desired 80 overlaps from above and moves
        /// to 60.
        /// </summary>
        private static float CorrectYPositionIfBalloonOverlapsAnotherBalloons(
            float desiredY,
            float balloonViewHeight,
            IEnumerable<float> balloonsVerticalPositions)
        {
            foreach (var balloonCurrentVerticalPosition in balloonsVerticalPositions)
            {
                if (desiredY >= balloonCurrentVerticalPosition && desiredY - balloonViewHeight < balloonCurrentVerticalPosition)
                {
                    desiredY = balloonCurrentVerticalPosition + balloonViewHeight;
                }

                if (desiredY < balloonCurrentVerticalPosition && desiredY + balloonViewHeight > balloonCurrentVerticalPosition)
                {
                    desiredY = balloonCurrentVerticalPosition - balloonViewHeight;
                }
            }

            return desiredY;
        }
        
        /// <summary>
        /// Example with Height 300 and a 40-high balloon: a desired 280 runs past the bottom (320
        /// &gt; 300) and becomes 300 − 40·3 = 180. A negative Y becomes the balloon height plus 5
        /// dp converted to pixels.
        /// </summary>
        private float CorrectYPositionIfBalloonIsOutsideParentViewBorders(float desiredY, float balloonViewHeight)
        {
            if (desiredY + balloonViewHeight > Height)
            {
                // position is greater than parent height
                desiredY = Height - balloonViewHeight * 3;
            }

            if (desiredY < 0)
            {
                // position negative
                desiredY = balloonViewHeight + 5.DpToPx();
            }

            return desiredY;
        }

        /// <summary>
        /// The measure specs request exactly the measured size rounded up. The checked cast throws
        /// OverflowException for sizes beyond int. Layout at 0,0 works because the position comes
        /// from the SetX/SetY calls made before.
        /// </summary>
        private void LayoutIfNeeded(View balloonView, RectangleF balloonViewBounds)
        {
            if (!NeedsManualLayout)
            {
                return;
            }

            var measureWidth = View.MeasureSpec.MakeMeasureSpec(checked((int)System.Math.Ceiling(balloonViewBounds.Width)), Android.Views.MeasureSpecMode.Exactly);
            var measureHeight = View.MeasureSpec.MakeMeasureSpec(checked((int)System.Math.Ceiling(balloonViewBounds.Height)), Android.Views.MeasureSpecMode.Exactly);
            balloonView.Measure(measureWidth, measureHeight);
            balloonView.Layout(0, 0, balloonView.MeasuredWidth, balloonView.MeasuredHeight);
        }

        /// <summary>
        /// Properties are assigned in initializer order, each through its own setter. Pips receives
        /// point.Volume and Profit receives point.PriceDisplayName.
        /// </summary>
        private ClosingDealChartBalloonView Create(
            Color positiveAccentColor,
            Color negativeAccentColor,
            IClosingDealChartPointViewModel point)
        {
            var balloonView = new ClosingDealChartBalloonView(Context)
            {
                TextSize = TextSize,
                TradeSide = point.TradeSide,
                Profit = point.PriceDisplayName,
                Pips = point.Volume,
                Title = TradeSideLocalizationService.ToLocalizedString(point.TradeSide)
            };

            // Buy points use the positive accent color, and every other side uses the negative
            // one.
            balloonView.ProtectionColor = point.TradeSide == Common.Domain.Traders.TradeSide.Buy
                ? positiveAccentColor
                : negativeAccentColor;
            
            // Must run last, after the colors and texts are set, so that MeasureBounds in
            // AddBalloons has a drawer and items to measure.
            balloonView.PrepareItems();
            return balloonView;
        }
    }
}
