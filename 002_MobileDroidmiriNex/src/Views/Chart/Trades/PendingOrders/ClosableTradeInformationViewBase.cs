/*
 * Adds a close button and an optional crossed-circle image to the trade label, and turns taps on
 * the button into commands. The button drawer and the dimensions are set up on attach. Each draw
 * stores where the button landed, and touch handling tests against those stored bounds. Subclasses
 * decide when the button and the image show, and supply the cross paint.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Bitmap = Android.Graphics.Bitmap;
using Android.Util;
using Android.Views;
using Common.Domain.Chart;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.ViewModels.Extensions;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public abstract class ClosableTradeInformationViewBase: TradeInformationViewBase
    {
        private readonly Bitmap _crossedCircleBitmap;
        private float _bigMargin;
        private RectangleF _closeButtonBounds;
        private CloseButtonDrawer _closeButtonDrawer;
        private float _closeButtonMarginStart;
        private float _crossedCircleSize;
        private DateTime? _lastDoubleTapTime;
        private DateTime? _lastSingleTapTime;
        private float _yAxisWidth;

        protected ClosableTradeInformationViewBase(Context context, IAttributeSet attrs): base(context, attrs)
        {
            _crossedCircleBitmap = BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.chart2_cross_circle);
        }

        public IMobileCommand CloseSingleTapCommand { get; set; }
        public IMobileCommand CloseDoubleTapCommand { get; set; }

        /// <summary>
        /// With no single-tap command, or one that cannot execute, the button is neither drawn nor
        /// hit-tested.
        /// </summary>
        protected virtual bool IsNeedToDrawCloseButton => CloseSingleTapCommand?.CanExecute() ?? false;

        protected virtual bool IsNeedToDrawInvalidStateImage => false;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Until attach the drawer is null, so no button is drawn; each dimension falls back to
            // 0 when Resources is null.
            _closeButtonDrawer = new CloseButtonDrawer(Resources);
            _closeButtonMarginStart = Resources?.GetDimension(Resource.Dimension.start_small_margin) ?? 0;
            _yAxisWidth = Resources?.GetDimension(Resource.Dimension.chart_credential_min_width) ?? 0;
            _bigMargin = Resources?.GetDimension(Resource.Dimension.proper_big_margin) ?? 0;
            _crossedCircleSize = Resources?.GetDimension(Resource.Dimension.handler_size) ?? 0;
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (!IsInVisibleArea(YPixel) || canvas == null)
                return;

            base.OnDraw(canvas);

            if (IsNeedToDrawCloseButton && _closeButtonDrawer != null)
            {
                var crossPaint = GetCrossStrokePaint();
                var borderPaint = GetRectangleStrokePaint();
                var fillPaint = GetFillPaint();
                // The base draw has just filled RectangleDrawResult, so the button sits a small
                // margin past the box's right edge, on the same YPixel.
                var x = RectangleDrawResult.TotalWidth + _closeButtonMarginStart;
                var result = _closeButtonDrawer.Draw(canvas, x, YPixel, fillPaint, borderPaint, crossPaint);
                _closeButtonBounds = result.Bounds;
            }

            DrawInvalidStateImageIfNeed(canvas);
        }

        private void DrawInvalidStateImageIfNeed(Canvas canvas)
        {
            if (!IsNeedToDrawInvalidStateImage)
                return;

            // Example: Right 1000, image 48, big margin 16 and axis width 120 give left 816;
            // YPixel 300 gives top 276, which centres the image on the line.
            var left = Right - _crossedCircleSize - _bigMargin - _yAxisWidth;
            var top = YPixel - _crossedCircleSize * 0.5f;
            canvas.DrawBitmap(_crossedCircleBitmap, left, top, GetFillPaint());
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var touchX = e?.GetX() ?? 0;
            var touchY = e?.GetY() ?? 0;
            var squareBounds = _closeButtonBounds;
            // Grows a copy of the last drawn button by 10 (through ToPixels) on each side, so the
            // touch target is larger than the drawing while the stored bounds stay unchanged.
            squareBounds.Inflate((float)10d.ToPixels(), (float)10d.ToPixels());
            if (IsNeedToDrawCloseButton && IsInVisibleArea(YPixel) && squareBounds.Contains(touchX, touchY))
            {
                // Traced: touch one runs the single-tap command and returns; touch two within
                // DoubleClickTimeOut only stores _lastDoubleTapTime; touch three within the
                // timeout of touch two runs the double-tap command and clears that stamp.
                if (_lastSingleTapTime == null || DateTime.Now - _lastSingleTapTime.Value > ChartConstants.DoubleClickTimeOut)
                {
                    var command = CloseSingleTapCommand;
                    if (command != null && command.CanExecute())
                    {
                        command.Execute();
                        _lastSingleTapTime = DateTime.Now;
                        return base.OnTouchEvent(e);
                    }
                }

                if (_lastDoubleTapTime != null && DateTime.Now - _lastDoubleTapTime.Value < ChartConstants.DoubleClickTimeOut)
                {
                    var command = CloseDoubleTapCommand;
                    if (command != null && command.CanExecute())
                        command.Execute();

                    _lastDoubleTapTime = null;
                }
                else
                    _lastDoubleTapTime = DateTime.Now;
            }
            return base.OnTouchEvent(e);
        }

        protected abstract Paint GetCrossStrokePaint();
    }
}
