/*
 * Bar shown above an embedded chart, holding a time-frame button and a full-screen button,
 * inflated from its own layout and bound to the embedded chart view model. Tapping the period area
 * runs the short-tap time-frame command, the label shows the current period through a converter,
 * and both the full-screen icon and the area around it open the full-screen chart.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.ChartFrames;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Register gives the class a fixed Java-side name, which layout XML can use to refer to this
    /// view.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.EmbeddedChartTopButtonsView")]
    public class EmbeddedChartTopButtonsView : BindableConstraintView<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel>
    {
        public EmbeddedChartTopButtonsView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Constructor used when the view is inflated from XML together with its attributes.
        /// </summary>
        public EmbeddedChartTopButtonsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.view_embedded_chart_top_buttons;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindClickAndEnabilityIgnoreQuickClick(ChartFramePeriodButtonArea, vm => vm.SwitchTimeFrameShortTapCommand);
            // The label is driven by the nested ChartFramePeriodViewModel, with
            // ChartFramePeriodToStringConverter turning the period into display text.
            bindingSet.BindText(ChartFramePeriodTextView, vm => vm.ChartFramePeriodViewModel.ChartFramePeriod, ChartFramePeriodToStringConverter.Instance);

            bindingSet.BindClickAndEnability(FullScreenButton, vm => vm.ShowFullScreenChartCommand);
            // The same command is also bound to the surrounding area, so a tap just outside the
            // icon still opens the full-screen chart.
            bindingSet.BindClickAndEnability(FullScreenButtonArea, vm => vm.ShowFullScreenChartCommand);
        }

        private FrameLayout FullScreenButtonArea => FindViewById<FrameLayout>(Resource.Id.full_screen_button_area);
        private AppCompatImageButton FullScreenButton => FindViewById<AppCompatImageButton>(Resource.Id.full_screen_button);
        private FrameLayout ChartFramePeriodButtonArea => FindViewById<FrameLayout>(Resource.Id.chart_frame_period_button_area);
        private TextView ChartFramePeriodTextView => FindViewById<TextView>(Resource.Id.chart_frame_period_text_view);
    }
}
