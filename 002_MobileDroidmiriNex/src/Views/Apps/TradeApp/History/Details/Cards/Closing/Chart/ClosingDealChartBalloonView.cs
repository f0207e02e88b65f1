/*
 * Draws one balloon of a closed deal on the chart. The balloon holds a title, pips text and profit
 * text, set apart by colored separator lines and framed by a stroked rectangle on a white fill.
 * The three text items share one text paint container and one text-bounds cache, and the
 * separators share a second container. Callers set TextSize, TradeSide, the texts and
 * ProtectionColor, then call PrepareItems. Until PrepareItems has built the item list and the
 * RectangleDrawer, MeasureBounds returns an empty rectangle and OnDraw draws nothing.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.TestTools.Performance;
using Mobile.Views.Canvas;
using Common.Domain.Performance;
using Mobile.ViewModels.Extensions;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common.Domain.Traders;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    public sealed class ClosingDealChartBalloonView : ViewWithMemoryTracking
    {
        /// <summary>
        /// Base color of the grip paint. The SrcIn color filter in CreateGripPaint paints over it
        /// with the protection color wherever the bitmap is opaque.
        /// </summary>
        private static readonly Core.Framework.Extension.System.Color _blackColor =
            Core.Framework.Extension.System.Color.FromArgb(255, 0, 0, 0);

        private readonly Color _backgroundColor = Color.White;

        /// <summary>
        /// Keyed by text and paint key, so measured bounds are reused across the three text items
        /// and across redraws.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache =
            new Dictionary<StringPaintKeyKey, Rect>();

        private readonly DrawableBitmap _drawableGrip;
        private readonly DrawableText _drawablePips;
        private readonly DrawableText _drawableProfit;
        private readonly DrawableText _drawableTitle;
        private readonly PaintContainer _separatorPaintContainer;
        private readonly PaintContainer _textPaintContainer;
        private Color _protectionColor;
        private RectangleDrawer _rectangleDrawer;

        private float _textSize;

        /// <summary>
        /// Order matters here: the paint containers must exist before the DrawableText items that
        /// take them. At this point TradeSide still holds its default value, so the colors picked
        /// in the constructor come from that default.
        /// </summary>
        public ClosingDealChartBalloonView(Context context,
            IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            _textPaintContainer = new PaintContainer();
            _separatorPaintContainer = new PaintContainer();
            _drawableTitle = new DrawableText(_textPaintContainer, _textBoundsCache);
            _drawablePips = new DrawableText(_textPaintContainer, _textBoundsCache);
            _drawableProfit = new DrawableText(_textPaintContainer, _textBoundsCache);
            _drawableGrip = new DrawableBitmap();
            _drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, Resource.Drawable.Small));
            // _textSize starts at 0, so any nonzero dimension passes the equality check in the
            // setter and runs both paint updates.
            TextSize = ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.TradeTextSize);
            UpdateImagePaints();
            InitItemsToDraw();
        }

        public float TextSize
        {
            get { return _textSize; }
            set
            {
                // Unchanged sizes skip the paint rebuilds. A real change rebuilds the paints but
                // does not call Invalidate.
                if (_textSize == value)
                {
                    return;
                }

                _textSize = value;
                UpdateImagePaints();
                UpdateTextPaintContainer();
            }
        }

        public TradeSide TradeSide { get; set; }

        /// <summary>
        /// The new modifier hides an inherited Title member. This one is write-only and redraws
        /// only when the text actually changes.
        /// </summary>
        public new string Title
        {
            set
            {
                if (_drawableTitle.Text == value)
                {
                    return;
                }

                _drawableTitle.Text = value;
                Invalidate();
            }
        }

        public string Pips
        {
            set
            {
                if (_drawablePips.Text == value)
                {
                    return;
                }

                _drawablePips.Text = value;
                Invalidate();
            }
        }

        public string Profit
        {
            set
            {
                if (_drawableProfit.Text == value)
                {
                    return;
                }

                _drawableProfit.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The color is stored first because UpdateTextPaintContainer and CreateGripPaint both read
        /// _protectionColor. Unlike the text setters, this one always invalidates, even when the
        /// value is the same.
        /// </summary>
        public Color ProtectionColor
        {
            set
            {
                _protectionColor = value;
                UpdateTextPaintContainer();
                var key = PaintFactory.CreateForChartLine(_protectionColor);
                _separatorPaintContainer.SetPaintKey(key);
                _drawableGrip.Paint = CreateGripPaint();
                Invalidate();
            }
        }

        /// <summary>
        /// Starts empty. PrepareItems fills it once, and an empty array also tells PrepareItems
        /// that the items have not been built yet.
        /// </summary>
        private IDrawableItem[] DrawableItems { get; set; } = System.Array.Empty<IDrawableItem>();

        private void UpdateTextPaintContainer()
        {
            var key = PaintFactory.CreateForText(_protectionColor, TextSize);
            _textPaintContainer.SetPaintKey(key);
        }

        /// <summary>
        /// Builds per-item text keys that include the text size. In the constructor this runs after
        /// UpdateImagePaints, so these sized keys are the ones left on the three items.
        /// </summary>
        private void InitItemsToDraw()
        {
            var color = TradeSide.ToColor();
            _drawablePips.SetPaintKey(PaintFactory.CreateForText(color, TextSize));
            _drawableProfit.SetPaintKey(PaintFactory.CreateForText(color, TextSize));
            _drawableTitle.SetPaintKey(PaintFactory.CreateForText(color, TextSize));
        }

        /// <summary>
        /// Returns without doing anything when Resources is not yet available. The item list is
        /// built only on the first successful call, while the RectangleDrawer is recreated on every
        /// call.
        /// </summary>
        public void PrepareItems()
        {
            var resources = Resources;
            if (resources == null)
            {
                return;
            }

            if (DrawableItems.Length == 0)
            {
                DrawableItems = CreateDrawableItems(resources);
            }

            _rectangleDrawer = new RectangleDrawer(resources);
        }

        /// <summary>
        /// Returns a rectangle from the origin to the far edges of the measured content. For
        /// example, bounds at (2, 3) with size 100×40 give a size of 102×43.
        /// </summary>
        public RectangleF MeasureBounds()
        {
            if (_rectangleDrawer == null)
            {
                return new RectangleF();
            }

            var bounds = _rectangleDrawer.MeasureBounds(DrawableItems, GetRectangleStrokePaint());
            return new RectangleF(0, 0, bounds.X + bounds.Width, bounds.Y + bounds.Height);
        }

        /// <summary>
        /// Same item keys as InitItemsToDraw, but built without a text size.
        /// </summary>
        private void UpdateImagePaints()
        {
            var color = TradeSide.ToColor();
            _drawablePips.SetPaintKey(PaintFactory.CreateForText(color));
            _drawableProfit.SetPaintKey(PaintFactory.CreateForText(color));
            _drawableTitle.SetPaintKey(PaintFactory.CreateForText(color));
        }

        /// <summary>
        /// Nothing is drawn until PrepareItems has created the drawer. Both paints come from
        /// PaintCache on each draw, and the using block times the draw for the performance trace.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
            {
                return;
            }

            if (_rectangleDrawer == null)
            {
                return;
            }

            using (SystemTrace.Measure())
            {
                var strokePaint = GetRectangleStrokePaint();
                var fillPaint = GetFillPaint();
                _rectangleDrawer.DrawFromRectangleTop(DrawableItems, canvas, strokePaint, fillPaint);
            }
        }

        /// <summary>
        /// The key describes an image fill whose color filter tints the grip bitmap with the
        /// current protection color. The paint is rebuilt each time ProtectionColor is set.
        /// </summary>
        private Paint CreateGripPaint()
        {
            var key = new PaintKey(
                _blackColor, 0,
                FillType.Image, true, 0,
                default(LineType),
                default(Cap?), false,
                new ColorFilterSettings(_protectionColor.ToPclColor(), PorterDuffMode.SrcIn));
            return PaintCache.Instance.GetImmutablePaint(key);
        }

        /// <summary>
        /// Items are stacked from the top in this order: a standard margin, then the title, pips
        /// and profit texts. Each text is bordered by big margins, and a protection-colored
        /// separator stands between consecutive texts. The grip bitmap only gets its vertical
        /// padding here.
        /// </summary>
        private IDrawableItem[] CreateDrawableItems(Resources resources)
        {
            _drawableGrip.SetVerticalPadding(resources.GetDimension(Resource.Dimension.GripPadding));
            return new IDrawableItem[]
            {
                MarginFactory.CreateStandard().ApplyResources(resources),
                _drawableTitle.ApplyResources(resources),
                MarginFactory.CreateBig().ApplyResources(resources),
                DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources),
                MarginFactory.CreateBig().ApplyResources(resources),
                _drawablePips.ApplyResources(resources),
                MarginFactory.CreateBig().ApplyResources(resources),
                DrawableSeparatorFactory.CreateForProtection(_separatorPaintContainer).ApplyResources(resources),
                MarginFactory.CreateBig().ApplyResources(resources),
                _drawableProfit.ApplyResources(resources),
                MarginFactory.CreateBig().ApplyResources(resources)
            }.ToArray();
        }

        private Paint GetFillPaint()
        {
            return PaintCache.Instance.GetImmutableFillPaint(_backgroundColor);
        }

        /// <summary>
        /// The frame stroke uses the protection color, so it matches the separators and the text.
        /// </summary>
        private Paint GetRectangleStrokePaint()
        {
            return GetCrossStrokePaint();
        }

        private Paint GetCrossStrokePaint()
        {
            return PaintCache.Instance.GetImmutableStrokeRectanglePaint(_protectionColor);
        }
    }
}
