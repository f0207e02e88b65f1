/*
 * Lays out the navigation menu, which has a header, a balance line and a recycler list of menu
 * items. The list uses MenuItemTemplateSelector so that separators, plain items and settings items
 * each get their own layout. The header and balance line take their own sub-view-models as data
 * context.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main.BalanceLine;
using Mobile.Droid.ViewModels.Menu;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.Droid.miriNex.Views.Main
{
    [global::Android.Runtime.Register("ctrader.MenuNavigationView")]
    public sealed class MenuNavigationView : BindableConstraintView<MenuNavigationView, IDroidMenuViewModel>
    {
        public MenuNavigationView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {}

        protected override int LayoutId => Resource.Layout.view_menu_navigation;

        private NavigationHeaderView NavigationHeaderView => FindViewById<NavigationHeaderView>(Resource.Id.DroidMenu_NavigationHeader);

        private BalanceLineView BalanceLineView => FindViewById<BalanceLineView>(Resource.Id.DroidMenu_BalanceLineView);

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MenuNavigationView, IDroidMenuViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            var optionRecyclerView = FindViewById<DecoratedRecyclerView>(Resource.Id.DroidMenu_OptionRecycler);
            // The template selector is set before BindItemsSource so that the first items are laid
            // out by view type.
            optionRecyclerView.SetItemTemplateSelector(new MenuItemTemplateSelector());
            
            bindingSet.BindItemsSource(optionRecyclerView, vm => vm.MenuItems);
            bindingSet.BindDataContext(NavigationHeaderView, vm => vm.NavigationHeaderViewModel);
            
            bindingSet.BindDataContext(BalanceLineView, vm => vm.BalanceLineViewModel);
            // Visibility is read through BalanceLineViewModel, so the balance line appears only
            // when that view model marks it visible on the main menu.
            bindingSet.BindVisibility(BalanceLineView, vm => vm.BalanceLineViewModel.IsVisibleOnMainMenu);
        }
    }
}
