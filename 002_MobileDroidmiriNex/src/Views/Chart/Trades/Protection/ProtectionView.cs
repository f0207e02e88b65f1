/*
 * Draws a protection level on a chart panel as a horizontal price line, a vertical line and a
 * details label, all fed from an IChartProtectionViewModel through MvvmCross bindings. The view
 * converts the bound protection price into a Y pixel through the panel context's Y transformation
 * and moves the details label and price line to it. It recomputes that position whenever the
 * price, the panel context or the transformation changes. The vertical line gets its own panel
 * context and prices and is not positioned here.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
	/// <summary>
	/// Implements IPriceTransformationChangedListener so the panel context can call back when its
	/// price-to-pixel mapping changes.
	/// </summary>
	public class ProtectionView : BindableFrameLayout<ProtectionView, IChartProtectionViewModel>, IPriceTransformationChangedListener
	{
		/// <summary>
		/// Source of the Y transformation and of the change event this view listens to; replaced
		/// only through the PanelContext setter.
		/// </summary>
		private IPanelContext _panelContext;
		private double? _price;

		public ProtectionView(Context context) : base(context, null)
		{
		}

		public ProtectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		#region Fields

		private ProtectionDetailsView ProtectionDetailsView { get; set; }
		private PixelPriceLineView PixelPriceLineView { get; set; }
		private ProtectionVerticalLineView VerticalLineView { get; set; }

		#endregion

		#region Properties

		protected override InflatePriority InflatePriority => InflatePriority.Default;

		/// <summary>
		/// Write-only. An unchanged value returns early, so repeated binding updates with the same
		/// price do not reposition the subviews.
		/// </summary>
		public double? Price
		{
			set
			{
				if (_price == value)
				{
					return;
				}

				_price = value;
				UpdatePriceInPixel();
			}
		}

		/// <summary>
		/// The old context is detached before the new one is stored; otherwise the previous context
		/// would keep notifying this view. Setting null only detaches, and the position is then
		/// recomputed to the -1 fallback.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IPanelContext PanelContext
		{
			set
			{
				_panelContext?.PriceTransformationChangedEvent.RemoveListener(this);

				_panelContext = value;

				_panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
				UpdatePriceInPixel();
			}
		}

		#endregion

		#region Overriden methods

		protected override void AddSubviews()
		{
			// Without a Context no subviews are created and the subview properties stay null,
			// which is why UpdatePriceInPixel uses null-conditional calls.
			if (Context is null)
			{
				return;
			}

			ProtectionDetailsView = new ProtectionDetailsView(Context, null);
			PixelPriceLineView = new PixelPriceLineView(Context, null);
			VerticalLineView = new ProtectionVerticalLineView(Context, null);

			var defaultLineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
			// The line starts transparent; its Color is set later by the ProtectionColor binding.
			PixelPriceLineView.LineParameters = new LineParameters(Color.Transparent, defaultLineWidth, 3);
			PixelPriceLineView.SetStartMargin(Resources?.GetDimension(Resource.Dimension.cds_10dp) ?? 0);

			// FrameLayout draws children in insertion order, so the details label is added last to
			// sit on top of both lines.
			AddView(PixelPriceLineView);
			AddView(VerticalLineView);
			AddView(ProtectionDetailsView);
		}

		protected override void RemoveSubviews()
		{
			RemoveView(PixelPriceLineView);
			RemoveView(VerticalLineView);
			RemoveView(ProtectionDetailsView);
		}

		#endregion

		/// <summary>
		/// Only the details label and price line are moved here; both receive the same Y so the
		/// label stays aligned with its line.
		/// </summary>
		private void UpdatePriceInPixel()
		{
			var priceInPixel = GetPriceInPixel();

			ProtectionDetailsView?.SetPositionY(priceInPixel);
			PixelPriceLineView?.SetPositionY(priceInPixel);
		}

		private float GetPriceInPixel()
		{
			// -1 is returned when either the transformation or the price is missing.
			var priceInPixel = -1f;
			var transformation = _panelContext?.YTransformation;

			if (transformation is null || _price is null)
			{
				return priceInPixel;
			}

			priceInPixel = (float)transformation.GetPixelByPrice(_price.Value);
			return priceInPixel;
		}

		#region Bindings

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProtectionView, IChartProtectionViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// A null ProtectionPrice is bound as 0, so after binding the Price setter never
			// receives null and GetPriceInPixel maps price 0 instead of returning -1.
			bindingSet.BindOneWayNullifyOnDispose(this, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
				.BindOneWay(this, (v, value) => v.Price = value ?? 0, vm => vm.ProtectionPrice)
				.BindBounds(ProtectionDetailsView, vm => vm)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.CloseSingleTapCommand = value, vm => vm.ProtectionDetails.RemoveProtectionSingleTapCommand)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.CloseDoubleTapCommand = value, vm => vm.ProtectionDetails.RemoveProtectionDoubleTapCommand)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.Price = value ?? 0, vm => vm.ProtectionPrice)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.Pips = value, vm => vm.ProtectionDetails.PipsWithTitle)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.Profit = value, vm => vm.ProtectionDetails.FormattedProfitViewModel.Value)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.Title = value, vm => vm.ProtectionDetails.Title)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.ProtectionColor = ProtectionColorExtensions.ToColor(value), vm => vm.ProtectionColor)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.BackgroundColor = ColorExtensions.ToAndroidColor(value), vm => vm.ColorsViewModel.Configuration.Background)
				.BindOneWay(ProtectionDetailsView, (v, value) => v.State = value, vm => vm.State);

			// The price line also gets its own panel context and price, in addition to the Y
			// position pushed from UpdatePriceInPixel.
			bindingSet.BindOneWay(PixelPriceLineView, (v, value) => v.Price = value ?? 0, vm => vm.ProtectionPrice)
				.BindOneWay(PixelPriceLineView, (v, value) => v.Color = ProtectionColorExtensions.ToColor(value), vm => vm.ProtectionColor)
				.BindOneWay(PixelPriceLineView, (v, value) => v.BackgroundColor = ColorExtensions.ToAndroidColor(value), vm => vm.ColorsViewModel.Configuration.Background)
				.BindOneWayNullifyOnDispose(PixelPriceLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

			// The vertical line receives both entry and protection prices plus the panel context,
			// from which it works out its own placement.
			bindingSet.BindOneWayNullifyOnDispose(VerticalLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
				.BindOneWay(VerticalLineView, (v, value) => v.EntryPrice = value, vm => vm.EntryPrice)
				.BindOneWay(VerticalLineView, (v, value) => v.ProtectionPrice = value, vm => vm.ProtectionPrice)
				.BindOneWay(VerticalLineView, (v, value) => v.ProtectionColor = ProtectionColorExtensions.ToColor(value), vm => vm.ProtectionColor);
		}

		#endregion

		#region IPriceTransformationChangedListener

		/// <summary>
		/// Recomputes the Y position so the label and price line follow the panel's new
		/// price-to-pixel mapping.
		/// </summary>
		public void OnYTransformationChanged()
		{
			UpdatePriceInPixel();
		}

		#endregion
	}
}
