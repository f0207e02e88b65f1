/*
 * Binds one row of the add-indicator list, so that the row's text follows the item's Name and a
 * tap runs its AddCommand.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
    /// <summary>
    /// One indicator of the add-indicator list: its name; a tap adds it.
    /// </summary>
    public class AddIndicatorItemViewHolder : BaseRecyclerViewHolder<AddIndicatorItemViewModel>
    {
        public AddIndicatorItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.add_indicator_item_name);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<AddIndicatorItemViewModel>, AddIndicatorItemViewModel> bindingSet)
        {
            bindingSet.Bind(NameTextView).For(v => v.Text).To(vm => vm.Name);
            // The click is bound on the whole row view, not only on the name text, so a tap
            // anywhere on the row adds the indicator.
            bindingSet.BindClick(ItemView, vm => vm.AddCommand);
        }
    }
}
