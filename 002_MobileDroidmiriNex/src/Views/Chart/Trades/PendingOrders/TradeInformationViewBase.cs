/*
 * Base for a chart label tied to a vertical pixel position: it lays out a list of drawable items
 * inside a rectangle centred on YPixel and skips drawing while that position is outside the view's
 * height. Subclasses supply the items, the fill paint and the border paint. SetPositionY moves the
 * label and decides whether a redraw is needed.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Common.Domain.Performance;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public abstract class TradeInformationViewBase: ViewWithMemoryTracking
    {
        private bool _lastIsYPixelVisible;
        private double _price;
        private RectangleDrawer _rectangleDrawer;
        protected RectangleDrawResult RectangleDrawResult;
        /// <summary>
        /// Starts at -1, which is outside the visible range, so nothing is drawn until SetPositionY
        /// gives a position.
        /// </summary>
        protected float YPixel = -1;
        /// <summary>
        /// Passed to subclasses' text items and keyed by string and paint key, so measured text
        /// bounds can be reused.
        /// </summary>
        protected readonly Dictionary<StringPaintKeyKey, Rect> TextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        protected TradeInformationViewBase(Context context, IAttributeSet attrs): base(context, attrs)
        {
        }

        protected IDrawableItem[] DrawableItems { get; set; } = Array.Empty<IDrawableItem>();

        public double Price
        {
            get => _price;
            set
            {
                if (_price == value)
                    return;

                _price = value;
                Invalidate();
                OnPriceChanged();
            }
        }

        protected virtual void OnPriceChanged()
        {
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (Resources == null)
                return;

            // Built only when the list is still empty, so a list a subclass built before attach is
            // kept.
            if (DrawableItems.Length == 0)
                DrawableItems = CreateDrawableItems(Resources);

            _rectangleDrawer = new RectangleDrawer(Resources);
        }

        protected override void OnDraw(Canvas canvas)
        {
            using (SystemTrace.Measure(performanceMeasurementMode:SystemTraceLoggingMode.ToTraceLogAndStatistics))
            {
                if (!IsInVisibleArea(YPixel) || _rectangleDrawer == null || canvas == null)
                    return;

	            var rectangleStrokePaint = GetRectangleStrokePaint();
	            var fillPaint = GetFillPaint();
				// The result holds the drawn box's bounds and total width, which subclasses read
				// to place the close button and to report Bounds.
				RectangleDrawResult = _rectangleDrawer.DrawFromRectangleCenter(DrawableItems, canvas, YPixel, rectangleStrokePaint, fillPaint);
                _lastIsYPixelVisible = true;
            }
        }

        private void InvalidateIfNeeded(float yPixel)
        {
            var isVisible = IsInVisibleArea(yPixel);

            // Redraws whenever the label is visible, and once more when it has just left the view
            // so the old drawing is cleared; while it stays hidden no redraw is requested.
            if (_lastIsYPixelVisible != isVisible || isVisible)
            {
                _lastIsYPixelVisible = isVisible;
                Invalidate();
            }
        }

        public void SetPositionY(float yPixel)
        {
            if (YPixel == yPixel)
                return;

            YPixel = yPixel;
            InvalidateIfNeeded(yPixel);
        }

        protected bool IsInVisibleArea(float yPixel)
        {
            // The range is inclusive: with Height 800, both 0 and 800 count as visible and 801
            // does not.
            if (yPixel < 0 || yPixel > Height)
                return false;

            return true;
        }

        protected abstract IDrawableItem[] CreateDrawableItems(Resources resources);
        protected abstract Paint GetFillPaint();
        protected abstract Paint GetRectangleStrokePaint();
    }
}
