/*
 * Draws the label for a protection level on the chart: in compact form only a title, and in
 * expanded form a grip, the title, pips and profit separated by coloured lines. The State property
 * chooses the layout. It also decides whether the close button (SetProtection only) or the
 * crossed-circle image (InvalidState only) appears. One protection colour drives the text,
 * separator, grip, border and cross paints through shared paint containers, so setting
 * ProtectionColor restyles every item without rebuilding the list. After each draw it raises
 * BoundsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Common.Domain.Chart;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades;
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;
using PclColor = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class ProtectionDetailsView: ClosableTradeInformationViewBase, IViewWithBounds
    {
        private static readonly PclColor _blackColor = PclColor.FromArgb(255, 0, 0, 0);
        private readonly DrawableBitmap _drawableGrip;
        private readonly DrawableText _drawablePips;
        private readonly DrawableText _drawableProfit;
        private readonly DrawableText _drawableTitle;
        private readonly PaintContainer _separatorPaintContainer;
        /// <summary>
        /// One container feeds all three text items and another feeds every separator, so a single
        /// SetPaintKey call recolours each item that uses it.
        /// </summary>
        private readonly PaintContainer _textPaintContainer;
        private Color _backgroundColor;
        private Color _protectionColor;
        private ProtectionViewModelState _state;

        public ProtectionDetailsView(Context context, IAttributeSet attributeSet = null): base(context, attributeSet)
        {
            _textPaintContainer = new PaintContainer();
            _separatorPaintContainer = new PaintContainer();
            _drawableTitle = new DrawableText(_textPaintContainer, TextBoundsCache);
            _drawablePips = new DrawableText(_textPaintContainer, TextBoundsCache);
            _drawableProfit = new DrawableText(_textPaintContainer, TextBoundsCache);
            _drawableGrip = new DrawableBitmap();
            _drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.grip));
        }

        public string Title
        {
            set
            {
                // Unchanged text skips the redraw; the pips and profit setters below follow the
                // same rule.
                if (_drawableTitle.Text == value)
                    return;

                _drawableTitle.Text = value;
                Invalidate();
            }
        }

        public string Pips
        {
            set
            {
                if (_drawablePips.Text == value)
                    return;

                _drawablePips.Text = value;
                Invalidate();
            }
        }

        public string Profit
        {
            set
            {
                if (_drawableProfit.Text == value)
                    return;

                _drawableProfit.Text = value;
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

        public ProtectionViewModelState State
        {
            set
            {
                if (_state == value)
                    return;

                _state = value;
                // The layout depends on the state, so the item list is rebuilt before the redraw.
                InvalidateDrawableItems();
                Invalidate();
            }
        }

        /// <summary>
        /// Requires both the base condition, a single-tap command that can execute, and the
        /// SetProtection state.
        /// </summary>
        protected override bool IsNeedToDrawCloseButton =>
            base.IsNeedToDrawCloseButton && _state == ProtectionViewModelState.SetProtection;

        protected override bool IsNeedToDrawInvalidStateImage => _state == ProtectionViewModelState.InvalidState;

        public Color ProtectionColor
        {
            set
            {
                _protectionColor = value;
                var textPaintKey = PaintFactory.CreateForText(_protectionColor);
                _textPaintContainer.SetPaintKey(textPaintKey);
                var separatorKey = PaintFactory.CreateForChartLine(_protectionColor);
                _separatorPaintContainer.SetPaintKey(separatorKey);
                // The grip paint is rebuilt here because it bakes the protection colour into its
                // colour filter rather than reading a container.
                _drawableGrip.Paint = CreateGripPaint();
                Invalidate();
            }
        }

        /// <summary>
        /// Width spans the whole view, while left, top and height come from the box drawn last.
        /// </summary>
        public Bounds Bounds => Bounds.CreateByCoordinateAndSize(RectangleDrawResult.Bounds.Left, RectangleDrawResult.Bounds.Top, Width, RectangleDrawResult.Bounds.Height);

        public event Action BoundsChanged;

        private Paint CreateGripPaint()
        {
            // Opaque black with a SrcAtop filter in the protection colour tints the grip bitmap's
            // visible pixels with that colour.
            var key = new PaintKey(_blackColor, imageColorFilterSettings:new ColorFilterSettings(_protectionColor.ToPclColor(), PorterDuffMode.SrcAtop));
            return PaintCache.Instance.GetImmutablePaint(key);
        }

        private void InvalidateDrawableItems()
        {
            if (Resources != null)
                DrawableItems = CreateDrawableItems(Resources);
        }

        protected override IDrawableItem[] CreateDrawableItems(Resources resources)
        {
            // The grip's vertical padding is set before the layout is chosen, using 0 when
            // Resources is null.
            _drawableGrip.SetVerticalPadding(Resources?.GetDimension(Resource.Dimension.proper_big_margin) ?? 0);

            // SetProtection and InvalidState get the expanded layout; every other state, including
            // BeingUpdated and BeingCanceled, gets the compact one with just the title between two
            // standard margins.
            if (_state == ProtectionViewModelState.SetProtection || _state == ProtectionViewModelState.InvalidState)
                return CreateItemsForExpandedMode(resources).ToArray();

            return CreateItemsForCompactMode(resources).ToArray();
        }

        private IEnumerable<IDrawableItem> CreateItemsForCompactMode(Resources resources)
        {
            yield return MarginFactory.CreateStandard().ApplyResources(resources);
            yield return _drawableTitle.ApplyResources(resources);
            yield return MarginFactory.CreateStandard().ApplyResources(resources);
        }

        private IEnumerable<IDrawableItem> CreateItemsForExpandedMode(Resources resources)
        {
            yield return MarginFactory.CreateStandard().ApplyResources(resources);

            // The grip and its big margin are added for any of these four states.
            if (_state == ProtectionViewModelState.SetProtection
                || _state == ProtectionViewModelState.BeingUpdated
                || _state == ProtectionViewModelState.BeingCanceled
                || _state == ProtectionViewModelState.InvalidState)
            {
                yield return _drawableGrip.ApplyResources(resources);
                yield return MarginFactory.CreateBig().ApplyResources(resources);
            }

            yield return _drawableTitle.ApplyResources(resources);

            // Outside BeingUpdated, the title is followed by pips and profit, each set off by a
            // separator with big margins on both sides; in BeingUpdated a single big margin closes
            // the row.
            if (_state != ProtectionViewModelState.BeingUpdated)
            {
                yield return MarginFactory.CreateBig().ApplyResources(resources);
                // A new separator is made for each position, but both share
                // _separatorPaintContainer and so draw in the same colour.
                yield return DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources);
                yield return MarginFactory.CreateBig().ApplyResources(resources);
                yield return _drawablePips.ApplyResources(resources);
                yield return MarginFactory.CreateBig().ApplyResources(resources);
                yield return DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources);
                yield return MarginFactory.CreateBig().ApplyResources(resources);
                yield return _drawableProfit.ApplyResources(resources);
                yield return MarginFactory.CreateBig().ApplyResources(resources);
            }
            else
                yield return MarginFactory.CreateBig().ApplyResources(resources);
        }

        protected override Paint GetFillPaint()
        {
            return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
        }

        protected override Paint GetRectangleStrokePaint()
        {
            return GetCrossStrokePaint();
        }

        protected override Paint GetCrossStrokePaint()
        {
            // The close cross and, through GetRectangleStrokePaint, the box border both use this
            // stroke in the protection colour.
            return PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Raised after the base draw, so Bounds already reflects the box drawn in this frame.
            BoundsChanged.Raise();
        }
    }
}
