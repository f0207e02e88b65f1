/*
 * Builds the chart tool panel for an open position, binding edit, double, reverse and close icons
 * to matching commands on an IChartPositionToolsPanelViewModel. Every icon takes its tint from the
 * chart theme through ThemeToChartSelectableIconResourceIdConverter. Edit, double and reverse each
 * use one click binding that ignores quick clicks. Close splits single and double taps between two
 * separate commands.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Sealed, so no subclass can add bindings. It is registered under a Java-side name so layouts
    /// can inflate it.
    /// </summary>
    [Register("ctrader.ChartPositionToolsPanelView")]
    public sealed class ChartPositionToolsPanelView : BindableView<ChartPositionToolsPanelView, IChartPositionToolsPanelViewModel>
    {
        public ChartPositionToolsPanelView(Context context)
            : base(context, null)
        {
        }

        public ChartPositionToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Each accessor repeats FindViewById on every read and returns null before
        /// view_chart_position_tools_panel is inflated.
        /// </summary>
        private ImageView EditPositionImageView => FindViewById<ImageView>(Resource.Id.EditPositionImageView);

        private ImageView DoublePositionImageView => FindViewById<ImageView>(Resource.Id.DoublePositionImageView);

        private ImageView ReversePositionImageView => FindViewById<ImageView>(Resource.Id.ReversePositionImageView);

        private ImageView ClosePositionImageView => FindViewById<ImageView>(Resource.Id.ClosePositionImageView);

        public override InflatePriority InflatePriority => InflatePriority.Second;

        protected override int LayoutId => Resource.Layout.view_chart_position_tools_panel;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartPositionToolsPanelView, IChartPositionToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Edit, double and reverse share one pattern: the quick-click-ignoring click binding
            // to their command, followed by the theme-derived tint on the same fluent chain.
            bindingSet
                .BindClickAndEnabilityIgnoreQuickClick(EditPositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.EditCommand)
                .BindImageTintFromResourceId(EditPositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            bindingSet
                .BindClickAndEnabilityIgnoreQuickClick(DoublePositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.DoubleCommand)
                .BindImageTintFromResourceId(DoublePositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            bindingSet
                .BindClickAndEnabilityIgnoreQuickClick(ReversePositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.ReverseCommand)
                .BindImageTintFromResourceId(ReversePositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            // Close is the only icon here with two commands. A single tap goes to
            // CloseSingleTapCommand and a double tap to CloseDoubleTapCommand, each through its
            // own helper on the same view, before the shared theme tint.
            bindingSet
                .BindSingleClickAndEnability(ClosePositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.CloseSingleTapCommand)
                .BindDoubleClick(ClosePositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.CloseDoubleTapCommand)
                .BindImageTintFromResourceId(ClosePositionImageView, (IChartPositionToolsPanelViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }
    }
}
