/*
 * Draws a single vertical line at a fixed x offset, from the entry price's pixel to the protection
 * price's pixel, using the panel's Y transformation. Each setter invalidates only when its value
 * changes, apart from PanelContext, which always re-subscribes and redraws. Transformation changes
 * also trigger a redraw, so the line follows price scaling.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using miriNex;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.TestTools.Performance;
using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class ProtectionVerticalLineView : ViewWithMemoryTracking, IPriceTransformationChangedListener
    {
        private double _entryPrice;
        private IPanelContext _panelContext;
        private Color _protectionColor;
        private double? _protectionPrice;

        public ProtectionVerticalLineView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public double EntryPrice
        {
            set
            {
                if (_entryPrice == value)
                {
                    return;
                }

                _entryPrice = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The nullable comparison treats two nulls as equal, so clearing an already cleared price
        /// does not cause a redraw.
        /// </summary>
        public double? ProtectionPrice
        {
            set
            {
                if (_protectionPrice == value)
                {
                    return;
                }

                _protectionPrice = value;
                Invalidate();
            }
        }

        public Color ProtectionColor
        {
            set
            {
                if (_protectionColor == value)
                {
                    return;
                }

                _protectionColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Moves the listener from the old context to the new one, so setting null unsubscribes the
        /// view.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            set
            {
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                Invalidate();
            }
        }

        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                // The line is drawn only while a protection price exists and the panel has a Y
                // transformation.
                if (_protectionPrice == null)
                {
                    return;
                }

                var yTransformation = _panelContext?.YTransformation;
                if (yTransformation == null)
                {
                    return;
                }

                // The two pixels may come in either order, because the line simply spans between
                // them.
                var protectionY = (float) yTransformation.GetPixelByPrice(_protectionPrice.Value);
                var entryPriceY = (float) yTransformation.GetPixelByPrice(_entryPrice);
                var rectangleBorderPaint = PaintCache.Instance.GetImmutableStrokePaint(_protectionColor);

                // The x offset uses the same dimension resource as FakeProtectionDetailsView, so
                // the two lines share a column. Without Resources, the line is drawn at x = 0.
                var verticalLineLeftOffset = Resources?.GetDimension(R.Dimension.protection_vertical_line_x) ?? 0;

                canvas?.DrawLine(verticalLineLeftOffset, entryPriceY, verticalLineLeftOffset, protectionY,
                    rectangleBorderPaint);
            }
        }
    }
}
