/*
 * Full-screen fragment shown when the user has no trading account, or all of them have expired. It
 * shows an identifier string and offers buttons that open the demo and live account creation
 * pages. The views are looked up from the inflated root passed into CreateBindings and Localize,
 * not held in fields.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.CreateAccount.Elronex;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class ElronexCreateAccountView : BaseFullScreenFragment<ElronexCreateAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.ElronexCreateAccountView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexCreateAccountViewModel>, ElronexCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The id label shows IdString, which the view model formats for display.
            var id = view.FindViewById<TextView>(Resource.Id.idTextView);
            bindingSet.BindText(id, vm => vm.IdString);

            var demoAccountButton = view.FindViewById<ImageTextButton>(Resource.Id.demoAccountButton);
            // Each button stays disabled while its navigation command cannot execute.
            bindingSet.BindClickAndEnability(demoAccountButton, vm => vm.DemoAccountPageCommand);

            var liveAccountButton = view.FindViewById<ImageTextButton>(Resource.Id.liveAccountButton);
            bindingSet.BindClickAndEnability(liveAccountButton, vm => vm.LiveAccountPageCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Both help labels are set once from localized strings, with no binding, so they do
            // not change after the view is localized.
            view.FindViewById<TextView>(Resource.Id.helpNoAccountsLabel).Text = MobileStrings.ElronexCreateAccountView_YouDontHaveAnAccountYetOrAllExpired;
            view.FindViewById<TextView>(Resource.Id.helpCreateAccountLabel).Text = MobileStrings.ElronexCreateAccountView_PleaseOpenANewTradingAccount;
        }
    }
}
