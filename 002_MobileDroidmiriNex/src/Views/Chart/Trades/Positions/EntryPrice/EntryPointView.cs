/*
 * Draws an entry marker at TimeInUtc and Price, mapped through the chart's time transformation and
 * the panel context's price transformation. While attached, the view listens to both
 * transformations and redraws when either changes. Changing PanelContext while attached moves
 * those subscriptions to the new context. Every property setter invalidates the view.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;

using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;

/// <summary>
/// A dot in the trade side's colour where a trade entered: at its time and price on the chart.
/// It follows the chart's time and price axes while attached.
/// </summary>
public class EntryPointView : ViewWithLogs, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
{
    private IPanelContext _panelContext;
    private double _price;
    private DateTime _timeInUtc;
    private TradeSide _tradeSide;

    public EntryPointView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public double Price
    {
        get => _price;
        set
        {
            _price = value;
            Invalidate();
        }
    }

    public DateTime TimeInUtc
    {
        get => _timeInUtc;
        set
        {
            _timeInUtc = value;
            Invalidate();
        }
    }

    public TradeSide TradeSide
    {
        get => _tradeSide;
        set
        {
            _tradeSide = value;
            Invalidate();
        }
    }

    public IPanelContext PanelContext
    {
        get => _panelContext;
        set
        {
            // The listeners are removed from the old context before it is replaced; otherwise its
            // events would keep reaching this view.
            if (IsAttachedToWindow)
            {
                Unsubscribe();
            }

            _panelContext = value;
            if (IsAttachedToWindow)
            {
                Subscribe();
            }

            Invalidate();
        }
    }

    public void OnYTransformationChanged()
    {
        Invalidate();
    }

    public void OnDateTimeTransformationChanged()
    {
        Invalidate();
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        Subscribe();
    }

    protected override void OnDetachedFromWindow()
    {
        base.OnDetachedFromWindow();
        Unsubscribe();
    }

    protected override void OnDraw(Canvas canvas)
    {
        base.OnDraw(canvas);
        var chartContext = _panelContext?.ChartContext;
        var yTransformation = _panelContext?.YTransformation;
        // The default time means no entry has been set, so nothing is drawn.
        if (chartContext?.DateTimeTransformation == null || yTransformation == null || _timeInUtc == default)
        {
            return;
        }

        var x = (float)chartContext.DateTimeTransformationCalculator.GetPixelByDateTime(chartContext.DateTimeTransformation, _timeInUtc);
        var y = (float)yTransformation.GetPixelByPrice(_price);
        // A point outside the view's bounds is skipped entirely rather than drawn partly clipped.
        if (x < 0 || x > Width || y < 0 || y > Height)
        {
            return;
        }

        // A white disc with a smaller disc of the side's colour on top, at 60% of the radius,
        // leaves a white ring around the colour.
        var radius = Resources.GetDimension(Resource.Dimension.PointIndicatorPointSize) / 2f;
        canvas.DrawCircle(x, y, radius, PaintCache.Instance.GetImmutableFillPaint(Color.White));
        canvas.DrawCircle(x, y, radius * 0.6f, PaintCache.Instance.GetImmutableFillPaint(_tradeSide.ToColor()));
    }

    private void Subscribe()
    {
        if (_panelContext == null)
        {
            return;
        }

        _panelContext.PriceTransformationChangedEvent.AddListener(this, true);
        _panelContext.ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true);
    }

    private void Unsubscribe()
    {
        if (_panelContext == null)
        {
            return;
        }

        _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
        _panelContext.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
    }
}
