/*
 * Draws a pending order's label: a bordered box holding the order size and an order-type image,
 * plus a grip image when selected, with the close button and invalid-state image from the base
 * class. Each property setter stores its value, refreshes the affected paints or item list, and
 * requests a redraw. Validity and trade side together pick one colour, which is used for the text,
 * the tinted images, the border and the close cross. After every draw it raises BoundsChanged so
 * listeners can read the box's new Bounds.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Common.Domain.Traders;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;
using PclColor = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public class PendingOrderDetailsView: ClosableTradeInformationViewBase, IViewWithBounds
    {
        private static readonly PclColor _blackColor = PclColor.FromArgb(255, 0, 0, 0);
        private readonly DrawableBitmap _drawableGrip;
        private readonly DrawableBitmap _drawableOrderType;
        private readonly DrawableText _drawableSize;
        private readonly Color _invalidStateColor;
        private Color _backgroundColor;
        private bool _isSelected;
        /// <summary>
        /// Starts false, so until IsValidOrder is set to true the order colour is the invalid-state
        /// colour and the crossed-circle image is drawn.
        /// </summary>
        private bool _isValidOrder;
        private PendingOrderTypeWithTradeSide _pendingOrderTypeWithTradeSide;
        private TradeSide _tradeSide;

        public PendingOrderDetailsView(Context context, IAttributeSet attributeSet): base(context, attributeSet)
        {
            _drawableSize = DrawableTextFactory.Create(Resource.Color.OrderDetails_Size, TextBoundsCache);
            _drawableOrderType = new DrawableBitmap();
            _drawableGrip = new DrawableBitmap();
            _drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.grip));
            _invalidStateColor = Resource.Color.DarkOrangeColor.ColorFromResourceId();
        }

        protected override bool IsNeedToDrawInvalidStateImage => !_isValidOrder;

        public bool IsValidOrder
        {
            set
            {
                if (_isValidOrder == value)
                    return;

                _isValidOrder = value;
                // Validity changes the order colour, so the image and text paints are rebuilt
                // before the redraw.
                UpdateImagePaints();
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

        public bool IsSelected
        {
            set
            {
                if (_isSelected == value)
                    return;

                _isSelected = value;
                // Selection switches between the compact and expanded layouts, so the item list is
                // rebuilt; the size and order-type items are reused and keep their text and
                // bitmaps.
                RecreateDrawableItems();
                Invalidate();
            }
        }

        public TradeSide TradeSide
        {
            set
            {
                _tradeSide = value;
                UpdateImagePaints();
                Invalidate();
            }
        }

        public string FormattedSize
        {
            set
            {
                _drawableSize.Text = value;
                Invalidate();
            }
        }

        public PendingOrderTypeWithTradeSide PendingOrderTypeWithTradeSide
        {
            set
            {
                _pendingOrderTypeWithTradeSide = value;
                _drawableOrderType.SetBitmap(OrderTypeWithTradeSideToImageConverter.ToBitmap(_pendingOrderTypeWithTradeSide));
                Invalidate();
            }
        }

        /// <summary>
        /// Left, top and height come from the most recent rectangle draw, while the width spans the
        /// whole view.
        /// </summary>
        public Bounds Bounds => Bounds.CreateByCoordinateAndSize(RectangleDrawResult.Bounds.Left, RectangleDrawResult.Bounds.Top, Width, RectangleDrawResult.Bounds.Height);

        public event Action BoundsChanged;

        protected override IDrawableItem[] CreateDrawableItems(Resources resources)
        {
            if (!_isSelected)
                return CreateItemsForCompactMode(resources);

            return CreateItemsForExpandedMode(resources);
        }

        private IDrawableItem[] CreateItemsForExpandedMode(Resources resources)
        {
            // Expanded order: standard margin, grip, big margin, size, standard margin, order-type
            // image, small margin; the compact list below is the same without the grip and its big
            // margin.
            return new IDrawableItem[]
            {
                MarginFactory.CreateStandard().ApplyResources(resources),
                _drawableGrip.ApplyResources(resources),
                MarginFactory.CreateBig().ApplyResources(resources),
                _drawableSize.ApplyResources(resources),
                MarginFactory.CreateStandard().ApplyResources(resources),
                _drawableOrderType.ApplyResources(resources),
                MarginFactory.CreateSmall().ApplyResources(resources),
            };
        }

        private IDrawableItem[] CreateItemsForCompactMode(Resources resources)
        {
            return new IDrawableItem[]
            {
                MarginFactory.CreateStandard().ApplyResources(resources),
                _drawableSize.ApplyResources(resources),
                MarginFactory.CreateStandard().ApplyResources(resources),
                _drawableOrderType.ApplyResources(resources),
                MarginFactory.CreateSmall().ApplyResources(resources),
            };
        }

        private static Paint CreateGripPaint(Color color)
        {
            // The base colour is opaque black, and a SrcAtop colour filter paints the given colour
            // over the image's opaque pixels, so the bitmaps take the order colour; the paint
            // comes from a shared immutable cache.
            var key = new PaintKey(_blackColor, imageColorFilterSettings:new ColorFilterSettings(color.ToPclColor(), PorterDuffMode.SrcAtop));
            return PaintCache.Instance.GetImmutablePaint(key);
        }

        protected override Paint GetFillPaint()
        {
            return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
        }

        protected override Paint GetCrossStrokePaint()
        {
            return PaintCache.Instance.GetImmutableStrokePaint(GetOrderColor());
        }

        protected override Paint GetRectangleStrokePaint()
        {
            // The border uses the same order-coloured stroke as the close cross.
            return GetCrossStrokePaint();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Raised after the base draw, so RectangleDrawResult, and thus Bounds, already holds
            // this frame's box.
            BoundsChanged.Raise();
        }

        private void RecreateDrawableItems()
        {
            // Before Resources is available nothing is rebuilt; attach then builds the items if
            // the list is still empty.
            if (Resources != null)
                DrawableItems = CreateDrawableItems(Resources);
        }

        private void UpdateImagePaints()
        {
            var orderColor = GetOrderColor();
            var gripPaint = CreateGripPaint(orderColor);
            _drawableGrip.Paint = gripPaint;
            // The grip and order-type bitmaps share one tinted paint, and the size text gets a
            // text paint in the same colour.
            _drawableOrderType.Paint = gripPaint;
            _drawableSize.SetPaintKey(PaintFactory.CreateForText(orderColor));
        }

        private Color GetOrderColor()
        {
            if (!_isValidOrder)
                return _invalidStateColor;

            return _tradeSide.ToColor();
        }
    }
}
