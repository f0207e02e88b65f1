/*
 * Shows a full-screen fragment with a single quick-deposit button. The button's click, its enabled
 * state and its text all come from ElronexQuickDepositViewModel, through Command and Title, so the
 * view itself holds no logic.
 */
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Elronex
{
    public class ElronexQuickDepositView : BaseFullScreenFragment<ElronexQuickDepositViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_funds_management_elronex;

        private Button QuickDepositButton => FindViewById<Button>(Resource.Id.FundsManagement_Elronex_QuickDepositButton);

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexQuickDepositViewModel>, ElronexQuickDepositViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindClickAndEnability(
                    QuickDepositButton,
                    model => model.Command
                )
                .BindText(
                    QuickDepositButton,
                    model => model.Title);
        }
    }
}
