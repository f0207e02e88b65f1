/*
 * Binds one row of the chart's indicator sheet. The name text follows Name, and the Add command is
 * tied to the row's click and enabled state through BindClickAndEnability.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Menu
{
    /// <summary>
    /// One recently used indicator in the chart's indicator sheet: its name, a tap adds it.
    /// </summary>
    public class ChartIndicatorSheetItemViewHolder : BaseRecyclerViewHolder<IChartIndicatorSheetItemViewModel>
    {
        public ChartIndicatorSheetItemViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.indicatorNameTextView);

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IChartIndicatorSheetItemViewModel>, IChartIndicatorSheetItemViewModel> bindingSet)
        {
            // The base bindings are created first, and this row's own bindings are added to the
            // same set.
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(NameTextView, vm => vm.Name)
                .BindClickAndEnability(view, vm => vm.Add);
        }
    }
}
