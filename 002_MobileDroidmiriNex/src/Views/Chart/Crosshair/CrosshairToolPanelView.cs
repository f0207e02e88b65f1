/*
 * Hosts the crosshair tool's child views from one layout: a primary crosshair, a measure crosshair
 * and a dashed line between their points. CreateBindings gives each crosshair its own sub view
 * model and shows the measure crosshair only while measuring is active. It also feeds the measure
 * stroke colour and the panel context to the line view, which then redraws itself from that
 * context.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
	[Register("ctrader.CrosshairToolPanelView")]
	public class CrosshairToolPanelView : BindableView<CrosshairToolPanelView, ICrosshairToolPanelViewModel>
	{
		protected override int LayoutId { get; } = Resource.Layout.crosshair_tool_panel;

		public CrosshairToolPanelView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		public override InflatePriority InflatePriority { get; } = InflatePriority.High;

		/// <summary>
		/// Write-only and forwarded to both crosshair views; a child that FindViewById does not
		/// find is skipped, so nothing is set on it.
		/// </summary>
		public bool ShowDateTimeLabel
		{
			set
			{
				if (PrimaryCrosshairView != null)
				{
					PrimaryCrosshairView.ShowDateTimeLabel = value;
				}

				if (MeasureCrosshairView != null)
				{
					MeasureCrosshairView.ShowDateTimeLabel = value;
				}
			}
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<CrosshairToolPanelView, ICrosshairToolPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindDataContext(PrimaryCrosshairView, vm => vm.PrimaryCrosshairPanelViewModel)
				.BindDataContext(MeasureCrosshairView, vm => vm.MeasureCrosshairPanelViewModel)
				.BindVisibility(MeasureCrosshairView, vm => vm.IsMeasureActive, TrueToVisibleFalseToGoneConverter.Instance)
				.BindOneWay(MeasureCrosshairView, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.CrosshairMeasureStroke)
				.BindOneWayNullifyOnDispose(DistanceMeasureLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
				.BindOneWay(DistanceMeasureLineView, (v, value) => v.Color = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.CrosshairMeasureStroke);
		}

		/// <summary>
		/// Each of these is looked up with FindViewById on every access and is not cached; the
		/// result is null while the layout holding the id is not inflated.
		/// </summary>
		private CrosshairView PrimaryCrosshairView => FindViewById<CrosshairView>(Resource.Id.crosshair_tool_panel_primary_view);
		private CrosshairView MeasureCrosshairView => FindViewById<CrosshairView>(Resource.Id.crosshair_tool_panel_measure_view);
		private DistanceMeasureLineView DistanceMeasureLineView => FindViewById<DistanceMeasureLineView>(Resource.Id.distance_measure_line);
	}
}
