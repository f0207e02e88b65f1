/*
 * Shows a chart crosshair tools panel whose controls are bound to an
 * IChartCrosshairToolsPanelViewModel. The view inflates its layout, looks up its child views by
 * resource id, and wires them in CreateBindings. IsDistanceMeasureActive switches between the idle
 * state (the "on" image) and the measuring state (the "off" image plus the time and price labels).
 * All tints and the background come from the view model's colour configuration, converted to
 * Android colours.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Registers this Java type name so layout XML can refer to the view by it.
    /// </summary>
    [Register("ctrader.ChartCrosshairToolsPanelView")]
    public sealed class ChartCrosshairToolsPanelView : BindableView<ChartCrosshairToolsPanelView, IChartCrosshairToolsPanelViewModel>
    {
        public ChartCrosshairToolsPanelView(Context context) :
            base(context, null)
        {
        }

        /// <summary>
        /// Android uses this constructor when inflating the view from XML.
        /// </summary>
        public ChartCrosshairToolsPanelView(Context context, IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Top;

        protected override int LayoutId => Resource.Layout.chart_crosshair_tools_panel_view;

        /// <summary>
        /// Each of these properties calls FindViewById on every read instead of caching the view,
        /// so they only resolve once the layout is inflated.
        /// </summary>
        private ImageView DistanceMeasureOnImageView => FindViewById<ImageView>(Resource.Id.chart_crosshair_tools_panel_view_distance_measure_on_image);
        private ImageView DistanceMeasureOffImageView => FindViewById<ImageView>(Resource.Id.chart_crosshair_tools_panel_view_distance_measure_off_image);
        private TextView DistanceMeasurePriceLabel => FindViewById<TextView>(Resource.Id.chart_crosshair_tools_panel_view_distance_measure_price_label);
        private TextView DistanceMeasureTimeFrameLabel => FindViewById<TextView>(Resource.Id.chart_crosshair_tools_panel_view_distance_measure_time_frame_label);
        private ImageView CrosshairOffImageView => FindViewById<ImageView>(Resource.Id.chart_crosshair_tools_panel_view_off_image_view);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartCrosshairToolsPanelView, IChartCrosshairToolsPanelViewModel> bindingSet)
        {
            // Called first so any bindings the base class sets up are kept alongside those below.
            base.CreateBindings(bindingSet);

            // The "on" image uses inverted visibility while the "off" image uses plain visibility
            // on the same flag, so only one of them is shown at a time.
            bindingSet.BindClickAndEnability(DistanceMeasureOnImageView, vm => vm.TurnOnDistanceMeasureCommand)
                .BindInvertedVisibility(DistanceMeasureOnImageView, vm => vm.IsDistanceMeasureActive)
                .BindImageTintFromColor(DistanceMeasureOnImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.DistanceMeasureOnImageTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickAndEnability(DistanceMeasureOffImageView, vm => vm.TurnOffDistanceMeasureCommand)
                .BindVisibility(DistanceMeasureOffImageView, vm => vm.IsDistanceMeasureActive)
                .BindImageTintFromColor(DistanceMeasureOffImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.DistanceMeasureOffImageTint, PclColorToAndroidColorConverter.Instance);

            // Both labels are shown only while a distance is being measured, matching the "off"
            // image.
            bindingSet.BindText(DistanceMeasureTimeFrameLabel, vm => vm.PeriodDistanceString)
                .BindVisibility(DistanceMeasureTimeFrameLabel, vm => vm.IsDistanceMeasureActive)
                .BindTextColor(DistanceMeasureTimeFrameLabel, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindText(DistanceMeasurePriceLabel, vm => vm.PipsOrPointsString)
                .BindVisibility(DistanceMeasurePriceLabel, vm => vm.IsDistanceMeasureActive)
                .BindTextColor(DistanceMeasurePriceLabel, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickAndEnabilityIgnoreQuickClick(CrosshairOffImageView, vm => vm.TurnOffCommand);
            // Binds the background of the whole panel, not of a child view.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelBackground);
        }
    }
}
