/*
 * View holder for menu separator rows; it adds nothing to BaseRecyclerViewHolder beyond fixing the
 * item type to MenuSeparatorViewModel.
 */
using Android.Views;
using global::MvvmCross.Binding.BindingContext;
using global::MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Apps.Menu.Items;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuDividerRecyclerViewHolder : BaseRecyclerViewHolder<MenuSeparatorViewModel>
    {
        public MenuDividerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
    }
}
