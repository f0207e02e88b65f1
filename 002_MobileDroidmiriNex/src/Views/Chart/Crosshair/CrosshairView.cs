/*
 * Composite crosshair view inflated from the crosshair layout, holding a price line and a
 * date-time line that are looked up by id on first use. Bindings feed the view model's date, chart
 * context, panel context, price and background colors into the two children, and show both only
 * while IsActive. ApplyStyles gives the price line the label_foreground color. StrokeColor, when
 * set, gives both children the same line parameters at the default width.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
	[Register("ctrader.CrosshairView")]
	public class CrosshairView : BindableView<CrosshairView, ICrosshairPanelViewModel>
	{
		private DateTimeLineView _dateTimeLineView;
		private PriceLineView _priceLineView;
		private Color? _strokeColor;

		public CrosshairView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		protected override int LayoutId => Resource.Layout.crosshair;

		public override Mobile.Droid.Infrastructure.Views.InflatePriority InflatePriority => Mobile.Droid.Infrastructure.Views.InflatePriority.Fast;

		public Color? StrokeColor
		{
			get => _strokeColor;

			[UsedImplicitly]
			set
			{
				_strokeColor = value;

				// A null color is stored, but the children keep their previous line parameters.
				if (!_strokeColor.HasValue) return;

				var lineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
				
				var lineParameters = new LineParameters(_strokeColor.Value, lineWidth, 0);

				PriceLineView.LineParameters = lineParameters;
				DateTimeLineView.LineParameters = lineParameters;
			}
		}

		public bool ShowDateTimeLabel
		{
			// Reads and writes the child's ShowLabel, so the layout must already hold the
			// date-time view.
			get => DateTimeLineView.ShowLabel;
			set => DateTimeLineView.ShowLabel = value;
		}

		/// <summary>
		/// The ??= stores the first result found; if the id is missing, the null is not stored and
		/// the lookup runs again on each access.
		/// </summary>
		private PriceLineView PriceLineView => _priceLineView ??= FindViewById<PriceLineView>(Resource.Id.price_line_view);

		private DateTimeLineView DateTimeLineView => _dateTimeLineView ??= FindViewById<DateTimeLineView>(Resource.Id.datetime_line_view);

		protected override void ApplyStyles()
		{
			base.ApplyStyles();

			var lineColor = Resource.Color.label_foreground.ColorFromResourceId();
			var lineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();

			// Only the price line is styled here; the date-time line gets line parameters only
			// through StrokeColor.
			PriceLineView.LineParameters = new LineParameters(lineColor, lineWidth, 0);
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<CrosshairView, ICrosshairPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The date-time line receives the selected date, the chart context for positioning,
			// the label background and its visibility.
			bindingSet
				.BindOneWay(
					DateTimeLineView,
					(DateTimeLineView v, System.DateTime? value) => v.DateTime = value,
					vm => vm.DateTimeViewModel.DateTime)
				.BindOneWayNullifyOnDispose(
					DateTimeLineView,
					(DateTimeLineView v, IChartContext viewModel) => v.ChartContext = viewModel,
					vm => vm.ChartContext)
				.BindOneWay(
					DateTimeLineView,
					(DateTimeLineView v, Core.Framework.Extension.System.Color value) => v.LabelBackgroundColor = value.ToAndroidColor(),
					vm => vm.ColorsViewModel.Configuration.Background)
				.BindVisibility(
					DateTimeLineView,
					vm => vm.IsActive);

			// The price line is bound the same way, with its price and panel context taken from
			// the UI-thread price line view model.
			bindingSet
				.BindOneWay(
					PriceLineView,
					(PriceLineView v, double? value) => v.Price = value,
					vm => vm.UIThreadPriceLineViewModel.Price)
				.BindOneWayNullifyOnDispose(
					PriceLineView,
					(PriceLineView v, IPanelContext viewModel) => v.PanelContext = viewModel,
					vm => vm.UIThreadPriceLineViewModel.PanelContext)
				.BindOneWay(
					PriceLineView,
					(PriceLineView v, Core.Framework.Extension.System.Color value) => v.BackgroundColor = value.ToAndroidColor(),
					vm => vm.UIThreadPriceLineViewModel.ColorsViewModel.Configuration.Background)
				.BindVisibility(
					PriceLineView,
					vm => vm.IsActive);
		}
	}
}
