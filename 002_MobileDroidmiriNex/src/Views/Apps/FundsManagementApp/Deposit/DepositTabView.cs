/*
 * Hosts the deposit tab, which contains a live and a demo child view. It gives each child its own
 * view model as data context and shows only the child matching the view model's EnvironmentType.
 */
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit
{
    public class DepositTabView : TabFragment<IDepositTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_deposit_tab;

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<IDepositTabViewModel>, IDepositTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Both children get their data context whatever the environment; any EnvironmentType
            // other than Live or Demo hides both.
            bindingSet
                .BindDataContext(DepositLiveView, vm => vm.DepositLiveViewModel)
                .BindDataContext(DepositDemoView, vm => vm.DepositDemoViewModel)
                .BindVisibility(DepositLiveView, vm => vm.EnvironmentType, t => t == Common.Domain.Account.EnvironmentType.Live)
                .BindVisibility(DepositDemoView, vm => vm.EnvironmentType, t => t == Common.Domain.Account.EnvironmentType.Demo);
        }

        /// <summary>
        /// The live child is a FundsManagementLiveView and the demo child a DepositDemoView; both
        /// are looked up by id on each access.
        /// </summary>
        private FundsManagementLiveView DepositLiveView => FindViewById<FundsManagementLiveView>(Resource.Id.depositLiveView);
        private DepositDemoView DepositDemoView => FindViewById<DepositDemoView>(Resource.Id.depositDemoView);
    }
}
