/*
 * Shows a sheet of chart frame periods as a flow layout filled from the view model's Items, on a
 * background taken from the chart colour configuration. CreateBindings first installs a view
 * factory on the flow layout's adapter, which picks each item's view by the type of its data
 * context. It then binds Items as the layout's item source, so every element of Items must be one
 * of the two item view model kinds the factory knows.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Exposes the class to the Android runtime under this fixed Java name, so the layout XML can
    /// refer to the view by that name rather than a generated one.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("ctrader.ChartFramePeriodSheetView")]
    public sealed class ChartFramePeriodSheetView
        : BindableConstraintView<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel>
    {
        /// <summary>
        /// Used when the view is created from code: no XML attributes are passed to the base.
        /// </summary>
        public ChartFramePeriodSheetView(Context context) : base(context, null)
        {
        }

        public ChartFramePeriodSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Medium;
        protected override int LayoutId => Resource.Layout.ChartFramePeriodSheetView;

        /// <summary>
        /// Looked up by resource id on every access rather than cached, so the id must exist in the
        /// ChartFramePeriodSheetView layout once it is inflated.
        /// </summary>
        private BindableFlowLayout BindableFlowLayout => FindViewById<BindableFlowLayout>(Resource.Id.bindableFlowLayout);
                
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            ((BindableFlowLayoutAdapter) BindableFlowLayout.Adapter).SetFuncAsViewFactory((layoutInflaterHolder, dataContext, parent, templateId) =>
            {
                switch (dataContext)
                {
                    // Each item's view is chosen by the runtime type of its data context, not by
                    // the template id.
                    case IFavoriteChartFramePeriodViewModel _:
                        return new FavoriteChartFramePeriodView(layoutInflaterHolder, dataContext, parent);
                    case IChartFramePeriodFooterViewModel _:
                        return new ChartFramePeriodFooterView(layoutInflaterHolder, dataContext, parent);
                    default:
                        // An item of any other type stops view creation with an exception.
                        throw new System.InvalidOperationException();
                }
            });

            bindingSet.BindProperty(BindableFlowLayout,
                v => v.ItemsSource, (IChartFramePeriodSheetViewModel vm) => vm.Items);
            // The sheet background follows the colour configuration, so it changes whenever that
            // colour changes.
            bindingSet.BindBackgroundToPclColor<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel, ChartFramePeriodSheetView>(this,
                vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
        }
    }
}
