/*
 * Full-screen fragment that lists trading accounts. It inflates trading_account_view, gives its
 * recycler view a TradingAccountsTemplateSelector and binds the list's ItemsSource to the view
 * model's Accounts.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class TradingAccountsView : BaseFullScreenFragment<TradingAccountsViewModel>
    {
        protected override int LayoutId => Resource.Layout.trading_account_view;

        private DecoratedRecyclerView Accounts => FindViewById<DecoratedRecyclerView>(Resource.Id.accountRecyclerView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TradingAccountsViewModel>, TradingAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // A new selector is created on each CreateBindings call. It holds only constants, so
            // nothing carries over between instances.
            Accounts.SetItemTemplateSelector(new TradingAccountsTemplateSelector());
            bindingSet.BindProperty(Accounts, v => v.ItemsSource, vm => vm.Accounts);
        }
    }
}
