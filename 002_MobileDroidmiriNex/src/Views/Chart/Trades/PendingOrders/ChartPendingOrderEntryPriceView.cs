/*
 * Places a pending order's entry price on a chart panel by moving a dot-dash line and a details
 * label to the pixel height of that price. Price and panel context arrive through MvvmCross
 * one-way bindings, and a change to either recomputes the pixel and moves both child views. A
 * Y-transformation change reported by the panel context does the same. CreateBindings targets the
 * child views that AddSubviews creates. Bounds come from the details view, and its bounds changes
 * are forwarded only while this view is attached to a window.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public class ChartPendingOrderEntryPriceView : BindableFrameLayout<ChartPendingOrderEntryPriceView, IPendingOrderEntryPriceViewModel>, IViewWithBounds, IPriceTransformationChangedListener
    {
        #region Fields

        IPanelContext _panelContext;

        double _price;

        #endregion

        #region Constructors

        public ChartPendingOrderEntryPriceView(Context context) : base(context, null)
        {
        }

        public ChartPendingOrderEntryPriceView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        #endregion

        #region Properties

        PendingOrderDetailsView DetailsView { get; set; }

        PixelPriceLineView LineView { get; set; }

        [UsedImplicitly]
        public double Price
        {
            get => _price;
            set
            {
                // Repeated bindings of the same price skip the pixel recomputation and the child
                // repositioning.
                if (_price == value)
                {
                    return;
                }

                _price = value;
                UpdatePriceInPixel();
            }
        }

        [UsedImplicitly, MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                // The listener is removed from the old context before the swap, so the old panel
                // stops calling OnYTransformationChanged on this view.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);

                _panelContext = value;

                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                // A new context may map prices differently, so the position is recomputed; a null
                // context yields a pixel of -1.
                UpdatePriceInPixel();
            }
        }

        #endregion

        #region IPriceTransformationChangedListener

        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        #endregion

        #region IViewWithBounds

        public event Action BoundsChanged;

        /// <summary>
        /// Falls back to Bounds.Empty when the details view was never created, for example when
        /// Context was null in AddSubviews.
        /// </summary>
        public Bounds Bounds =>
            DetailsView?.Bounds ?? Bounds.Empty;

        #endregion

        #region Private methods

        /// <summary>
        /// Both children get the same Y so the line and its label stay aligned at the entry price.
        /// </summary>
        void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();

            DetailsView?.SetPositionY(priceInPixel);

            LineView?.SetPositionY(priceInPixel);
        }

        float GetPriceInPixel()
        {
            // -1 is the result whenever there is no panel context or the context has no Y
            // transformation.
            var result = -1.0f;

            var yTransformation = PanelContext?.YTransformation;
            if (yTransformation == null)
            {
                return result;
            }

            // GetPixelByPrice returns a double, which is narrowed to float for view positioning.
            result = (float)yTransformation.GetPixelByPrice(Price);

            return result;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartPendingOrderEntryPriceView, IPendingOrderEntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The view itself receives Price and PanelContext only to position its children; the
            // children also get Price directly.
            bindingSet
                .BindOneWay(this, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWayNullifyOnDispose(this, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(DetailsView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWay(DetailsView, (v, value) => v.TradeSide = value, vm => vm.TradeSide)
                .BindOneWay(DetailsView, (v, value) => v.PendingOrderTypeWithTradeSide = value, vm => vm.PendingOrderDetails.OrderTypeWithTradeSide)
                .BindOneWay(DetailsView, (v, value) => v.FormattedSize = value, vm => vm.PendingOrderDetails.FormattedSizeViewModel.Value)
                .BindOneWay(DetailsView, (v, value) => v.IsSelected = value, vm => vm.PendingOrderDetails.IsSelected)
                .BindOneWay(DetailsView, (v, value) => v.IsValidOrder = value, vm => vm.IsValidOrder)
                .BindOneWay(DetailsView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
                .BindOneWay(DetailsView, (v, value) => v.CloseSingleTapCommand = value, vm => vm.PendingOrderDetails.CloseCommand);

            bindingSet
                .BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWay(LineView, (v, value) => v.Color = value.ToColor(), vm => vm.OrderColor)
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
        }

        void ApplyStyles()
        {
            if (LineView == null)
            {
                return;
            }

            // The line is styled transparent here, and its visible color arrives later through the
            // OrderColor binding.
            var lineParameters = LineParameters.CreateDotDash(Color.Transparent, DefaultLineWidthProvider.GetDefaultLineWidthInPixels());
            LineView.LineParameters = lineParameters;

            // The leading margin is applied only when resources are available; otherwise the line
            // keeps its default start.
            if (Resources != null)
            {
                LineView.SetStartMargin(Resources.GetDimension(Resource.Dimension.size_pending_entry_price_view_line_leading_margin));
            }
        }

        #endregion

        #region BindableFrameLayout overrides

        protected override void AddSubviews()
        {
            // Without a Context no children are created, which is why the other members null-check
            // DetailsView and LineView.
            if (Context == null)
            {
                return;
            }

            DetailsView = new PendingOrderDetailsView(Context, null);
            LineView = new PixelPriceLineView(Context, null);

            ApplyStyles();

            // A FrameLayout draws children in the order they are added, so the details label is
            // drawn over the line.
            AddView(LineView);
            AddView(DetailsView);
        }

        protected override void RemoveSubviews()
        {
            RemoveView(LineView);
            RemoveView(DetailsView);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            if (DetailsView != null)
            {
                // This subscription is paired with the removal in OnLayoutDetachedFromWindow, so a
                // detached view stops forwarding bounds changes.
                DetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
            }
        }

        void OnDetailsViewBoundsChanged()
        {
            // Lets chart code that tracks this view's bounds react when the details label moves or
            // resizes.
            BoundsChanged.Raise();
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            if (DetailsView != null)
            {
                DetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
            }

            base.OnLayoutDetachedFromWindow();
        }

        #endregion
    }
}
