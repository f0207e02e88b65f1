/*
 * Draws a position's label on the chart: a filled rectangle showing the size and a trade-side
 * arrow, plus pips and profit when expanded, placed vertically at the pixel for its price. Bound
 * setters update text or bitmap on drawables that are created once, then invalidate. The panel
 * context supplies the price-to-pixel transformation. Transformation changes and price changes
 * both move the view to the new pixel. After each draw it raises BoundsChanged so that owners can
 * read the new Bounds.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Common.Domain.Traders;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using MvvmCross.Binding.Attributes;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;

public class PositionDetailsView : TradeInformationViewBase, IViewWithBounds, IPriceTransformationChangedListener
{
    /// <summary>
    /// These drawables are created once and placed into each rebuilt item array, so text and bitmap
    /// setters only need Invalidate, not a rebuild.
    /// </summary>
    private readonly DrawableText _drawablePips;
    private readonly DrawableText _drawableProfit;
    private readonly DrawableText _drawableSize;
    private readonly DrawableBitmap _drawableTradeSide;

    private bool _isExpanded;
    private IPanelContext _panelContext;
    private TradeSide _tradeSide;

    public PositionDetailsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
        // All three text items share one text colour and the bounds cache from the base class.
        int indicatorTextColor = Resource.Color.chart_view_indicator_text;
        _drawableSize = DrawableTextFactory.Create(indicatorTextColor, TextBoundsCache);
        _drawablePips = DrawableTextFactory.Create(indicatorTextColor, TextBoundsCache);
        _drawableProfit = DrawableTextFactory.Create(indicatorTextColor, TextBoundsCache);
        _drawableTradeSide = new DrawableBitmap();
    }

    public string Size
    {
        set
        {
            _drawableSize.Text = value;
            Invalidate();
        }
    }

    public TradeSide TradeSide
    {
        set
        {
            _tradeSide = value;
            // GetFillPaint also reads _tradeSide, so this Invalidate redraws the fill colour as
            // well as the arrow.
            _drawableTradeSide.SetBitmap(TradeSideToArrowImageConverter.ToBitmap(_tradeSide));
            Invalidate();
        }
    }

    public bool IsExpanded
    {
        set
        {
            // Returns early when the value is unchanged, so repeated bindings with the same value
            // do not rebuild the item array.
            if (_isExpanded == value)
            {
                return;
            }

            _isExpanded = value;

            RecreateDrawableItems();

            Invalidate();
        }
    }

    public string Pips
    {
        set
        {
            _drawablePips.Text = value;
            Invalidate();
        }
    }

    public string Profit
    {
        set
        {
            _drawableProfit.Text = value;
            Invalidate();
        }
    }

    [MvxSetToNullAfterBinding]
    public IPanelContext PanelContext
    {
        set
        {
            // Unregisters from the old context before switching, so a replaced context no longer
            // moves this view. On null, no listener is added, and the price pixel falls back to
            // -1.
            _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);

            _panelContext = value;

            _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
            // Repositions at once, because the new context may map the current price to a
            // different pixel.
            UpdatePriceInPixel();
        }
    }

    public void OnYTransformationChanged()
    {
        UpdatePriceInPixel();
    }

    /// <summary>
    /// Uses the drawn rectangle's left, top and height, but the full view Width rather than the
    /// rectangle's width.
    /// </summary>
    public Bounds Bounds => Bounds.CreateByCoordinateAndSize(RectangleDrawResult.Bounds.Left, RectangleDrawResult.Bounds.Top, Width,
        RectangleDrawResult.Bounds.Height);

    public event Action BoundsChanged;

    protected override void OnPriceChanged()
    {
        base.OnPriceChanged();
        UpdatePriceInPixel();
    }

    private void RecreateDrawableItems()
    {
        DrawableItems = CreateDrawableItems(Resources);
    }

    /// <summary>
    /// Returns no items when resources are missing; otherwise the expanded flag picks between the
    /// compact and expanded layouts.
    /// </summary>
    protected override IDrawableItem[] CreateDrawableItems(Resources resources)
    {
        return resources is null
            ? Array.Empty<IDrawableItem>()
            : _isExpanded
                ? CreateItemsForExpandedMode(resources)
                : CreateItemsForCompactMode(resources);
    }

    /// <summary>
    /// Compact layout holds only the size and the arrow, with margins around them, in list order.
    /// </summary>
    private IDrawableItem[] CreateItemsForCompactMode(Resources resources)
    {
        return new IDrawableItem[]
        {
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawableSize.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources),
            _drawableTradeSide.ApplyResources(resources),
            MarginFactory.CreateSmall().ApplyResources(resources)
        };
    }

    /// <summary>
    /// Extends the compact layout with a separator, the pips, another separator and the profit.
    /// Each element is padded with big margins.
    /// </summary>
    private IDrawableItem[] CreateItemsForExpandedMode(Resources resources)
    {
        return new IDrawableItem[]
        {
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawableSize.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources),
            _drawableTradeSide.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources),
            DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawablePips.ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources),
            DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources),
            _drawableProfit.ApplyResources(resources),
            MarginFactory.CreateBig().ApplyResources(resources)
        };
    }

    protected override Paint GetFillPaint()
    {
        Color tradeSideColor = _tradeSide.ToColor();
        return PaintCache.Instance.GetImmutableFillPaint(tradeSideColor);
    }

    protected override Paint GetRectangleStrokePaint()
    {
        // No outline is drawn; the rectangle is only filled.
        return null;
    }

    protected override void OnDraw(Canvas canvas)
    {
        base.OnDraw(canvas);
        // Raised after every draw, not only when the bounds actually change.
        BoundsChanged.Raise();
    }

    private void UpdatePriceInPixel()
    {
        float priceInPixel = GetPriceInPixel();
        SetPositionY(priceInPixel);
    }

    private float GetPriceInPixel()
    {
        IYTransformation yTransformation = _panelContext?.YTransformation;
        // Without a context or transformation the result is -1. For example, before PanelContext
        // is bound, SetPositionY receives -1.
        return (float)(yTransformation?.GetPixelByPrice(Price) ?? -1);
    }
}
