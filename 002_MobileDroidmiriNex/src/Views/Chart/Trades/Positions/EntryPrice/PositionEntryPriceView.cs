/*
 * Combines a dot-dash price line, an entry-point marker and the position details label into one
 * chart overlay bound to an entry-price view model. The children are created in AddSubviews.
 * CreateBindings then routes view model values such as price, trade side, panel context and
 * formatted size, pips and profit to each child. While attached to a window, the layout forwards
 * the details view's BoundsChanged as its own. Its Bounds are those of the details label.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Common.Domain.Traders;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using MvvmCross.Binding.BindingContext;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;

public class PositionEntryPriceView : BindableFrameLayout<PositionEntryPriceView, IPositionEntryPriceViewModel>, IViewWithBounds
{
    public PositionEntryPriceView(Context context) : base(context, null)
    {
    }

    public PositionEntryPriceView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    private PositionDetailsView PositionDetailsView { get; set; }
    private EntryPointView EntryPointView { get; set; }
    private PriceLineView LineView { get; set; }

    /// <summary>
    /// Falls back to Bounds.Empty when AddSubviews returned early and the details view was never
    /// created.
    /// </summary>
    public Bounds Bounds => PositionDetailsView?.Bounds ?? Bounds.Empty;
    public event Action BoundsChanged;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<PositionEntryPriceView, IPositionEntryPriceViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The PanelContext bindings use the nullify variant. Setting null on the details view
        // removes its price-transformation listener.
        bindingSet
            .BindOneWay(PositionDetailsView, (v, value) => v.IsExpanded = value, vm => vm.PositionDetails.IsExpanded)
            .BindOneWay(PositionDetailsView, (v, value) => v.Size = value, vm => vm.PositionDetails.FormattedSizeViewModel.Value)
            .BindOneWay(PositionDetailsView, (v, value) => v.TradeSide = value, vm => vm.PositionDetails.TradeSide)
            .BindOneWay(PositionDetailsView, (v, value) => v.Pips = value, vm => vm.PositionDetails.PipsWithTitle)
            .BindOneWay(PositionDetailsView, (v, value) => v.Price = value, vm => vm.Price)
            .BindOneWayNullifyOnDispose(PositionDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

        bindingSet
            .BindOneWay(PositionDetailsView, (v, value) => v.Profit = value, vm => vm.PositionDetails.ProfitFormattedWithPrefixViewModel.Value);

        bindingSet
            .BindOneWay(EntryPointView, (v, value) => v.Price = value, vm => vm.Price)
            .BindOneWay(EntryPointView, (v, value) => v.TimeInUtc = value, vm => vm.TimeInUtc)
            .BindOneWayNullifyOnDispose(EntryPointView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
            .BindOneWay(EntryPointView, (v, value) => v.TradeSide = value, vm => vm.TradeSide);

        bindingSet
            .BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price)
            .BindOneWay(LineView, (v, value) => v.Color = value.ToColor(), vm => vm.TradeSide)
            .BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
            .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
    }

    protected override void AddSubviews()
    {
        // Without a context no children are created. The child properties stay null, and Bounds
        // reports Bounds.Empty.
        if (base.Context is null)
        {
            return;
        }

        PositionDetailsView = new PositionDetailsView(base.Context, null);
        EntryPointView = new EntryPointView(base.Context, null);
        LineView = new PriceLineView(base.Context, null);

        // Starts transparent until the TradeSide binding supplies the colour.
        LineView.LineParameters = LineParameters.CreateDotDash(Color.Transparent,
            DefaultLineWidthProvider.GetDefaultLineWidthInPixels());
        // Uses a start margin of 0 when Resources is unavailable.
        LineView.SetStartMargin(Resources?.GetDimension(Resource.Dimension.chart_view_trade_details_size_text_margin_left) ?? 0);

        // FrameLayout draws children in the order they were added, so the details label is drawn
        // over the marker, and the marker over the line.
        AddView(LineView);
        AddView(EntryPointView);
        AddView(PositionDetailsView);
    }

    protected override void OnLayoutAttachedToWindow()
    {
        base.OnLayoutAttachedToWindow();

        if (PositionDetailsView is not null)
        {
            // Subscribed only while attached; the matching unsubscribe in
            // OnLayoutDetachedFromWindow keeps repeated attach cycles from adding duplicate
            // handlers.
            PositionDetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
        }
    }

    private void OnDetailsViewBoundsChanged()
    {
        BoundsChanged.Raise();
    }

    protected override void OnLayoutDetachedFromWindow()
    {
        if (PositionDetailsView is not null)
        {
            // Unsubscribes before the base detach logic runs, so no forwarded BoundsChanged fires
            // during teardown.
            PositionDetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
        }

        base.OnLayoutDetachedFromWindow();
    }

    protected override void RemoveSubviews()
    {
        // Removes the same three children that AddSubviews added.
        RemoveView(LineView);
        RemoveView(EntryPointView);
        RemoveView(PositionDetailsView);
    }
}
