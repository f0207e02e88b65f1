/*
 * Holds both the live and demo withdrawal views in a single tab layout and shows one of them
 * according to the account environment. Each child view gets its own sub-view-model as data
 * context, so its bindings resolve against that object instead of the tab's view model.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal
{
    public class WithdrawalTabView : TabFragment<IWithdrawalTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_funds_management_withdrawal_tab;

        private FundsManagementLiveView WithdrawalLiveView => FindViewById<FundsManagementLiveView>(Resource.Id.FundsManagement_Withdrawal_Live_View);
        private WithdrawalDemoView WithdrawalDemoView => FindViewById<WithdrawalDemoView>(Resource.Id.FundsManagement_Withdrawal_Demo_View);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IWithdrawalTabViewModel>, IWithdrawalTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Visibility is bound to EnvironmentType: the live view only for Live and the demo
            // view only for Demo. In either case the other view is hidden, and any other value
            // hides both.
            bindingSet
                .BindDataContext(
                    WithdrawalLiveView,
                    vm => vm.WithdrawalLiveViewModel)
                .BindDataContext(
                    WithdrawalDemoView,
                    vm => vm.WithdrawalDemoViewModel)
                .BindVisibility(
                    WithdrawalLiveView,
                    vm => vm.EnvironmentType,
                    t => t == Common.Domain.Account.EnvironmentType.Live
                )
                .BindVisibility(
                    WithdrawalDemoView,
                    vm => vm.EnvironmentType,
                    t => t == Common.Domain.Account.EnvironmentType.Demo
                );
        }
    }
}
