/*
 * Draws an offset protection marker on a chart panel. It computes a pixel a fixed distance above
 * or below the entry price, converts that pixel back to a price and publishes it as DirtyPrice. It
 * then draws a line from the entry price to that pixel and, centred on it, a framed box holding a
 * tinted grip icon and the title. Bound setters only store values and invalidate, so the work
 * happens in OnDraw, which calls CanDraw first. OnAttachedToWindow must run ApplyStyles before
 * drawing, because the margins, colour and text paint key come from it.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using miriNex;
using Common.Domain.Performance;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.TestTools.Performance;
using Mobile.Views.Canvas;
using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    /// <summary>
    /// Listens for Y-transformation changes so the marker follows price scaling, and exposes its
    /// box through Bounds.
    /// </summary>
    public class FakeProtectionDetailsView
        : ViewWithMemoryTracking,
            IPriceTransformationChangedListener,
            IViewWithBounds
    {
        /// <summary>
        /// Loaded once in the constructor; its pixel width and height set the box size in OnDraw.
        /// </summary>
        private readonly Bitmap _gripBitmap;
        /// <summary>
        /// Passed to GetTextBounds on each draw to hold measured title rectangles.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _boundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        private Color _backgroundColor;
        private float _bigMargin;
        private Bounds _bounds;
        private float _cornerRadius;
        /// <summary>
        /// The sign decides on which side of the entry price the marker sits; zero puts it on the
        /// entry price itself.
        /// </summary>
        private int _directionCoefficient;
        private double _dirtyPrice;
        private double _entryPrice;
        private float _gripVerticalPadding;
        private IPanelContext _panelContext;
        private Color _protectionColor;
        private float _standardMargin;
        private PaintKey _textPaintKey;
        private string _title;
        private float _verticalLineLeftOffset;

        public FakeProtectionDetailsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            _gripBitmap = BitmapCache.GetByVectorResourceId(Context, R.Drawable.grip_icon);
        }

        /// <summary>
        /// Clearing this property also clears the subscription, because the setter removes the
        /// listener from the previous context before storing the new one.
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

        public string Title
        {
            set
            {
                if (_title == value)
                {
                    return;
                }

                _title = value;
                Invalidate();
            }
        }

        public int DirectionCoefficient
        {
            set
            {
                if (_directionCoefficient == value)
                {
                    return;
                }

                _directionCoefficient = value;
                Invalidate();
            }
        }

        public double DirtyPrice
        {
            get => _dirtyPrice;
            // Compared before storing so that DirtyPriceChanged fires only when the computed price
            // moves, not on every redraw.
            private set
            {
                if (_dirtyPrice == value)
                {
                    return;
                }

                _dirtyPrice = value;
                DirtyPriceChanged?.Raise();
            }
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

        public Color BackgroundColor
        {
            set
            {
                _backgroundColor = value;
                Invalidate();
            }
        }

        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        public Bounds Bounds
        {
            get => _bounds;
            // Has no equality check, so BoundsChanged is raised after each completed draw, even
            // when the box did not move.
            private set
            {
                _bounds = value;
                BoundsChanged?.Raise();
            }
        }

        public event Action BoundsChanged;

        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);

            if (visibility == ViewStates.Visible)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Styles are applied before the base call, so dimensions and paints are ready before any
        /// draw that follows attachment.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            ApplyStyles();
            base.OnAttachedToWindow();
        }

        private void ApplyStyles()
        {
            // With no Resources, the dimensions keep their previous values, which are zero on
            // first attach. The colour and text paint below are set either way.
            if (Resources != null)
            {
                _verticalLineLeftOffset = Resources.GetDimension(R.Dimension.protection_vertical_line_x);
                _standardMargin = Resources.GetDimension(R.Dimension.standard_padding);
                _cornerRadius = Resources.GetDimension(R.Dimension.corner_radius);
                _bigMargin = Resources.GetDimension(R.Dimension.big_padding);
                _gripVerticalPadding = Resources.GetDimension(R.Dimension.small_padding);
            }

            _protectionColor = R.Color.background_red_light.ColorFromResourceId();
            _textPaintKey = PaintFactory.CreateForText(_protectionColor);
        }

        public event Action DirtyPriceChanged;

        /// <summary>
        /// The paint's own colour is black, but the SrcIn filter keeps the bitmap's alpha and swaps
        /// its colour for the protection colour, which tints the grip icon.
        /// </summary>
        private Paint CreateGripPaint()
        {
            var paint = new PaintKey(_blackColor, fillType: FillType.StrokeAndFill,
                fillColorFilter: new ColorFilterSettings(_protectionColor.ToPclColor(), PorterDuffMode.SrcIn));
            return PaintCache.Instance.GetImmutablePaint(paint);
        }

        private Paint GetFillPaint()
        {
            return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
        }

        private Paint GetRectangleStrokePaint()
        {
            return PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
            {
                return;
            }

            using (SystemTrace.Measure())
            {
                // Besides checking that drawing is possible, CanDraw updates DirtyPrice as a side
                // effect, so the published price changes only when the marker is on screen.
                if (!CanDraw(out var yPixel, out var entryPriceInPixel))
                {
                    return;
                }

                if (string.IsNullOrEmpty(_title))
                {
                    return;
                }

                var textPaint = PaintCache.Instance.GetImmutablePaint(_textPaintKey);

                // Only the text height and width are used below, to size the box around the title.
                var textBounds = _textPaintKey.GetTextBounds(_title.ToUpper(), _boundsCache);

                var gripLeft = _standardMargin + _bigMargin;
                var textLeft = gripLeft + _gripBitmap.Width + _bigMargin;
                var textHeight = textBounds.Height();

                // The box is exactly as tall as the grip icon plus padding above and below. For
                // example, a 24 px icon with 4 px padding gives 32.
                var gripHeight = _gripVerticalPadding * 2 + _gripBitmap.Height;

                // This is the vertical space the grip height leaves over the text height. A 32 px
                // grip with 20 px text leaves 12.
                var gripY = gripHeight - textHeight;

                // Despite the name, this is the top of the box, placed half a box height above
                // yPixel so the box is centred on it. With yPixel 220 and height 32, the top is
                // 204 and the bottom is 236.
                var verticalMiddle = yPixel - gripHeight * 0.5f;
                var bottom = verticalMiddle + gripHeight;
                var textRight = textLeft + textBounds.Width() + _bigMargin;

                // The baseline sits half the leftover space above the bottom, which centres the
                // text vertically. From the example, 236 - 12 * 0.5 = 230.
                var textY = bottom - gripY * 0.5f;

                var rect = new RectF2(_bigMargin, verticalMiddle, textRight, bottom);

                var backgroundPaint = GetFillPaint();
                var rectangleBorderPaint = GetRectangleStrokePaint();
                var gripPaint = CreateGripPaint();

                canvas.DrawLine(_verticalLineLeftOffset, entryPriceInPixel, _verticalLineLeftOffset, yPixel,
                    rectangleBorderPaint);

                // The Canvas.DrawRoundRect overload that takes separate float coordinates exists
                // only from API 21, so older devices get square corners.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    canvas.DrawRoundRect(_bigMargin, verticalMiddle, textRight, bottom, _cornerRadius, _cornerRadius,
                        backgroundPaint);
                    canvas.DrawRoundRect(_bigMargin, verticalMiddle, textRight, bottom, _cornerRadius, _cornerRadius,
                        rectangleBorderPaint);
                }
                else
                {
                    canvas.DrawRect(_bigMargin, verticalMiddle, textRight, bottom, backgroundPaint);
                    canvas.DrawRect(_bigMargin, verticalMiddle, textRight, bottom, rectangleBorderPaint);
                }

                // The icon is drawn one padding below the top of the box.
                var gripYRev = verticalMiddle + _gripVerticalPadding;
                canvas.DrawBitmap(_gripBitmap, gripLeft, gripYRev, gripPaint);

                canvas.DrawText(_title ?? "", textLeft, textY, textPaint);

                // Publishes the drawn box in view coordinates. The rect built above is used only
                // here.
                Bounds = Bounds.CreateByCoordinateAndSize(rect.Left, rect.Top, rect.Width(), rect.Height());
            }
        }

        private static readonly Core.Framework.Extension.System.Color _blackColor =
            Core.Framework.Extension.System.Color.FromArgb(0xFF, 0, 0, 0);

        /// <summary>
        /// Returns false, leaving DirtyPrice unchanged, when there is no panel context, no Y
        /// transformation, or the offset pixel falls outside 0 to Height.
        /// </summary>
        private bool CanDraw(out float yPixel, out float entryPriceInPixel)
        {
            yPixel = 0;
            entryPriceInPixel = 0;

            var yTransformation = _panelContext?.YTransformation;
            if (yTransformation == null) return false;

            // The offset is the coefficient times 40.0 converted by ToPixels. If that conversion
            // gives 80, an entry pixel of 300 yields 220 for a coefficient of 1 and 380 for -1.
            var directionOffset = (float) (_directionCoefficient * 40.0.ToPixels());
            entryPriceInPixel = (float) yTransformation.GetPixelByPrice(_entryPrice);
            yPixel = entryPriceInPixel - directionOffset;
            if (yPixel < 0 || yPixel > Height)
            {
                return false;
            }

            // Round-trips the offset pixel through the transformation, so DirtyPrice is the price
            // at the centre of the drawn box.
            DirtyPrice = yTransformation.GetPriceByPixel(yPixel);

            return true;
        }
    }
}
