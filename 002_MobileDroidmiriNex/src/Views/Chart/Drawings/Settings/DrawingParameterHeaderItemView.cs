/*
 * Renders a section header row in the drawing-settings list. The title text is bound to Name, and
 * both the row background and the title colour come from the shared chart colour configuration.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingParameterHeaderItemView : BaseRecyclerViewHolder<IHeaderDrawingParameterViewModel>, IDoNotMoveRegion
    {
        private TextView TitleView => FindViewById<TextView>(Resource.Id.drawing_parameter_header_item_view_title);
        
        public DrawingParameterHeaderItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IHeaderDrawingParameterViewModel>, IHeaderDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Only text and colours are bound here, with no numeric or check control. Unlike the
            // Fibonacci level row, this holder also implements IDoNotMoveRegion.
            bindingSet.BindText(TitleView, vm => vm.Name);
            bindingSet.BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            // Both colours are read through MainThreadChartColorsViewModel.Configuration; only the
            // title colour passes through PclColorToAndroidColorConverter.
            bindingSet.BindTextColor(TitleView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelAccentForeground, PclColorToAndroidColorConverter.Instance);
        }
    }
}
