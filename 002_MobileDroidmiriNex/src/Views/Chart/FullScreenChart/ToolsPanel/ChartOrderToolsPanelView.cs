/*
 * Builds the small chart tool panel shown for an order, with an edit icon and a cancel icon bound
 * to EditCommand and CancelCommand of an IChartOrderToolsPanelViewModel. Each icon gets the same
 * two bindings: a click binding that ignores quick clicks, and an image tint chosen from the chart
 * theme.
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
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    [Register("ctrader.ChartOrderToolsPanelView")]
    public class ChartOrderToolsPanelView : BindableView<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel>
    {
        public ChartOrderToolsPanelView(Context context)
            : base(context, null)
        {
        }

        public ChartOrderToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Icon accessors look the view up by id on each read, so they are usable only once
        /// view_chart_order_tools_panel has been inflated.
        /// </summary>
        private ImageView EditOrderImageView => FindViewById<ImageView>(Resource.Id.EditOrderImageView);

        private ImageView CancelOrderImageView => FindViewById<ImageView>(Resource.Id.CancelOrderImageView);

        public override InflatePriority InflatePriority => InflatePriority.Second;

        protected override int LayoutId => Resource.Layout.view_chart_order_tools_panel;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Theme is not a colour itself. ThemeToChartSelectableIconResourceIdConverter maps it
            // to a resource id, and the tint comes from that resource.
            bindingSet
                    .BindClickAndEnabilityIgnoreQuickClick(EditOrderImageView, (IChartOrderToolsPanelViewModel vm) => vm.EditCommand)
                    .BindImageTintFromResourceId(EditOrderImageView, (IChartOrderToolsPanelViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            bindingSet
                    .BindClickAndEnabilityIgnoreQuickClick(CancelOrderImageView, (IChartOrderToolsPanelViewModel vm) => vm.CancelCommand)
                    .BindImageTintFromResourceId(CancelOrderImageView, (IChartOrderToolsPanelViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }
    }
}
