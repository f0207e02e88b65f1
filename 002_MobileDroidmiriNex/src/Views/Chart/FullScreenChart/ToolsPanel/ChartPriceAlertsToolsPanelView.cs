/*
 * Builds the chart tool panel for a price alert, binding duplicate, edit and remove icons to their
 * commands on an IChartPriceAlertsToolsPanelViewModel. All three use a plain click binding and a
 * theme-derived tint. The edit icon also takes a background colour and a selected state from the
 * view model, so it is the only icon whose look depends on more than the theme.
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
    [Register("ctrader.ChartPriceAlertsToolsPanelView")]
    public sealed class ChartPriceAlertsToolsPanelView : BindableView<ChartPriceAlertsToolsPanelView, IChartPriceAlertsToolsPanelViewModel>
    {
        public ChartPriceAlertsToolsPanelView(Context context)
            : base(context, null)
        {
        }

        public ChartPriceAlertsToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Accessors look each icon up by id on every read and return null before
        /// view_chart_price_alerts_tools_panel is inflated.
        /// </summary>
        private ImageView DuplicateImageView => FindViewById<ImageView>(Resource.Id.DuplicateImageView);

        private ImageView EditImageView => FindViewById<ImageView>(Resource.Id.EditImageView);

        private ImageView RemoveImageView => FindViewById<ImageView>(Resource.Id.RemoveImageView);

        public override InflatePriority InflatePriority => InflatePriority.Second;

        protected override int LayoutId => Resource.Layout.view_chart_price_alerts_tools_panel;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartPriceAlertsToolsPanelView, IChartPriceAlertsToolsPanelViewModel> set)
        {
            base.CreateBindings(set);

            // Plain BindClick here, not the quick-click-ignoring binding that the order and
            // position panels use.
            set.BindClick(DuplicateImageView, vm => vm.DuplicateCommand);
            set.BindClick(EditImageView, vm => vm.EditCommand);
            set.BindClick(RemoveImageView, vm => vm.RemoveCommand);

            set.BindImageTintFromResourceId(DuplicateImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
            set.BindImageTintFromResourceId(RemoveImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            // The edit icon's background comes from EditButtonBackgroundColor rather than the
            // theme. Its Selected flag is set one way from IsEditButtonSelected, and the theme
            // tint is chained onto that same binding.
            set.BindBackgroundToPclColor(EditImageView, vm => vm.EditButtonBackgroundColor);
            set.BindOneWay(EditImageView, (ImageView v, bool value) => v.Selected = value, vm => vm.IsEditButtonSelected)
                .BindImageTintFromResourceId(EditImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }
    }
}
