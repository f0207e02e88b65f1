/*
 * Shows one price alert on a chart as a frame layout stacking a dot-dash price line, an entry
 * point marker and the alert's details label. AddSubviews creates and adds the three children, but
 * only when a Context exists, and RemoveSubviews takes them out again. One-way bindings push the
 * view model's price, condition, quote type, expansion and panel context into the details view and
 * the line. The bounds reported to the outside are those of the details view, and its change
 * events are forwarded while the layout is attached to a window.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.PriceAlerts;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.PriceAlerts
{
	public class PriceAlertView : BindableFrameLayout<PriceAlertView, IChartPriceAlertViewModel>, IViewWithBounds
	{
		public PriceAlertView(Context context) : base(context, null)
		{
		}

		public PriceAlertView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		private PriceAlertDetailsView PriceAlertDetailsView { get; set; }

		private EntryPointView EntryPointView { get; set; }

		private PriceLineView LineView { get; set; }

		/// <summary>
		/// Falls back to Bounds.Empty before the subviews exist.
		/// </summary>
		public Bounds Bounds => PriceAlertDetailsView?.Bounds ?? Bounds.Empty;

		public event System.Action BoundsChanged;

		protected override void AddSubviews()
		{
			if (Context == null)
			{
				return;
			}

			PriceAlertDetailsView = new PriceAlertDetailsView(Context, null);
			EntryPointView = new EntryPointView(Context, null);
			// The line colour in LineParameters is transparent, while Color and BackgroundColor
			// use the same colour resource as the details box fill.
			LineView = new PriceLineView(Context, null)
			{
				LineParameters = LineParameters.CreateDotDash(Android.Graphics.Color.Transparent, DefaultLineWidthProvider.GetDefaultLineWidthInPixels()),
				Color = 2131034131.ColorFromResourceId(),
				BackgroundColor = 2131034131.ColorFromResourceId(),
				FontColor = Android.Graphics.Color.White
			};
			// Uses 0 as the start margin when resources are unavailable.
			LineView.SetStartMargin(Resources?.GetDimension(2131099672) ?? 0);

			// FrameLayout draws children in the order they are added, so the line is at the bottom
			// and the details label on top.
			AddView(LineView);
			AddView(EntryPointView);
			AddView(PriceAlertDetailsView);
		}

		protected override void RemoveSubviews()
		{
			RemoveView(LineView);
			RemoveView(EntryPointView);
			RemoveView(PriceAlertDetailsView);
		}

		protected override void OnLayoutAttachedToWindow()
		{
			base.OnLayoutAttachedToWindow();
			
			if (PriceAlertDetailsView != null)
			{
				// Subscribing on attach and unsubscribing on detach keeps exactly one handler
				// across repeated attach and detach cycles.
				PriceAlertDetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
			}
		}

		private void OnDetailsViewBoundsChanged()
		{
			BoundsChanged.Raise();
		}

		protected override void OnLayoutDetachedFromWindow()
		{
			if (PriceAlertDetailsView != null)
			{
				PriceAlertDetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
			}

			base.OnLayoutDetachedFromWindow();
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<PriceAlertView, IChartPriceAlertViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// vm.Price is bound twice on the details view: AlertPrice feeds the text and Price
			// positions the box. Setting PanelContext to null on dispose makes the details view
			// drop its transformation listener.
			bindingSet
				.BindBounds(this, vm => (IBoundsViewModel) vm)
				.BindOneWay(PriceAlertDetailsView, (v, value) => v.IsExpanded = value, vm => vm.IsExpanded)
				.BindOneWay(PriceAlertDetailsView, (v, value) => v.AlertPrice = value, vm => vm.Price)
				.BindOneWay(PriceAlertDetailsView, (v, value) => v.ConditionType = value, vm => vm.ConditionType)
				.BindOneWay(PriceAlertDetailsView, (v, value) => v.QuoteType = value, vm => vm.QuoteType)
				.BindOneWay(PriceAlertDetailsView, (v, value) => v.Price = value, vm => vm.Price)
				.BindOneWayNullifyOnDispose(PriceAlertDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

			// The line gets the same price and panel context, so it sits on the same pixel row as
			// the label.
			bindingSet
				.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price)
				.BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
		}
	}
}
