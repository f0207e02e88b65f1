/*
 * Shows the memory monitor: it gives its layout fixed English labels and colours, then binds the
 * view model's four chart series onto the chart canvas, its counters onto text views with
 * per-field format strings, and its commands onto buttons. Recording state drives both the toggle
 * button's icon and the visibility of a warning banner. Child views are found by id on each
 * property access.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.Memory;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    [Register("ctrader.MemoryMonitorView")]
    public class MemoryMonitorView : BindableView<MemoryMonitorView, IMemoryMonitorViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.MemoryMonitorView;

        private TextView CustomValueTextView => FindViewById<TextView>(Resource.Id.CustomValueTextView);

        private TextView ManagedMemoryTextView => FindViewById<TextView>(Resource.Id.ManagedMemoryTextView);

        private TextView AllocatedCountTextView => FindViewById<TextView>(Resource.Id.AllocatedCountTextView);

        private TextView CollectedCountTextView => FindViewById<TextView>(Resource.Id.CollectedCountTextView);

        private TextView MemoryTrackingObjectsCountTextView => FindViewById<TextView>(Resource.Id.MemoryTrackingObjectsCountTextView);

        private TextView RecordingWarningTextView => FindViewById<TextView>(Resource.Id.RecordingWarningTextView);

        private MemoryMonitorChartCanvasView MemoryMonitorChartCanvasView => FindViewById<MemoryMonitorChartCanvasView>(Resource.Id.MemoryMonitorChartCanvasView);

        private Button ResetTrafficButton => FindViewById<Button>(Resource.Id.ResetTrafficButton);

        private Button GCCollectButton => FindViewById<Button>(Resource.Id.GCCollectButton);

        private Button ReportButton => FindViewById<Button>(Resource.Id.ReportButton);

        private ImageButton ToggleRecordingImageButton => FindViewById<ImageButton>(Resource.Id.ToggleRecordingImageButton);

        private Button Remove10TicksFromMemoryTrackingObjectsDataButton => FindViewById<Button>(Resource.Id.Remove10TicksFromMemoryTrackingObjectsDataButton);

        public MemoryMonitorView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void Localize()
        {
            base.Localize();

            // Labels are hard-coded strings, not localized resources; "<< 10 sec" is the button
            // bound to Remove10TicksFromMemoryTrackingObjectsDataCommand.
            ResetTrafficButton.Text = "Reset Traffic";
            GCCollectButton.Text = "GC.Collect";
            ReportButton.Text = "Report";
            Remove10TicksFromMemoryTrackingObjectsDataButton.Text = "<< 10 sec";
            RecordingWarningTextView.Text = $"WARNING{Environment.NewLine}Memory Traffic Recording Session is in progress{Environment.NewLine}It may DRAMATICALLY slow down the application";
        }

        protected override void ApplyStyles()
        {
            // The allocated and collected counters use the same colour resources as the canvas's
            // allocation bars and collection markers, tying each label to its series.
            ManagedMemoryTextView.SetTextColor(2131034112.ColorFromResourceId());
            AllocatedCountTextView.SetTextColor(Resource.Color.cTrader_lightTeal.ColorFromResourceId());
            CollectedCountTextView.SetTextColor(Resource.Color.cTrader_lightYellow.ColorFromResourceId());
            // The custom value text starts hidden; its binding below still updates its text while
            // it is Gone.
            CustomValueTextView.Visibility = ViewStates.Gone;

            base.ApplyStyles();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MemoryMonitorView, IMemoryMonitorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Each of these four bindings goes through a canvas setter that recomputes ranges and
            // invalidates, so one view-model update may request up to four redraws.
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.MemoryTrackingObjectsPoints, vm => vm.MemoryTrackingObjectsChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.AllocatedObjectsPoints, vm => vm.MemoryTrackingObjectsAllocatedPerPeriodChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.CollectedObjectsPoints, vm => vm.MemoryTrackingObjectsCollectedPerPeriodChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.ManagedMemoryUsedPoints, vm => vm.ManagedMemoryUsedChartPoints);

            // Each counter passes through ValueToFormattedStringOrDashConverter with its own
            // format string as parameter, such as "MTO({0})" for the tracked-object count.
            bindingSet.BindText(MemoryTrackingObjectsCountTextView, vm => vm.MemoryTrackingObjectsCount, ValueToFormattedStringOrDashConverter.Instance, "MTO({0})");
            bindingSet.BindVisibility(RecordingWarningTextView, vm => vm.IsRecording);
            // Each button gets both its click and its enabled state from its command.
            bindingSet.BindClickAndEnability(ResetTrafficButton, vm => vm.ResetTrafficStatisticsCommand);
            bindingSet.BindClickAndEnability(GCCollectButton, vm => vm.CollectGarbageCommand);
            bindingSet.BindClickAndEnability(Remove10TicksFromMemoryTrackingObjectsDataButton, vm => vm.Remove10TicksFromMemoryTrackingObjectsDataCommand);
            bindingSet.BindClickAndEnability(ReportButton, vm => vm.OpenReportCommand);

            bindingSet.BindClickAndEnability(ToggleRecordingImageButton, vm => vm.ToggleRecordingCommand);
            // IsRecording true selects the first drawable id and false the second, so the icon
            // flips whenever recording starts or stops, in step with the warning banner.
            bindingSet.BindDrawableId(ToggleRecordingImageButton, vm => vm.IsRecording, value => value ? 2131165348 : 2131166048);

            bindingSet.BindText(CustomValueTextView, vm => vm.CustomValue, ValueToFormattedStringOrDashConverter.Instance, "({0})");
            bindingSet.BindText(ManagedMemoryTextView, vm => vm.ManagedMegabytes, ValueToFormattedStringOrDashConverter.Instance, "Managed {0}MB");
            bindingSet.BindText(AllocatedCountTextView, vm => vm.AllocatedCount, ValueToFormattedStringOrDashConverter.Instance, "Allocated({0})");
            bindingSet.BindText(CollectedCountTextView, vm => vm.CollectedCount, ValueToFormattedStringOrDashConverter.Instance, "Collected({0})");
        }
    }
}
