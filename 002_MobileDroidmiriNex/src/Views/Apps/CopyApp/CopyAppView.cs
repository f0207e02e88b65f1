/*
 * Drives a full-screen tabbed page for the copy feature, shown against an ICopyAppViewModel.
 * CreateBindings ties a help button's tap and visibility, and a shared-accounts notice, to view
 * model members. Localize fills in the notice text. Prebind applies the help button's visibility
 * from the view model before the bindings are created.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    public class CopyAppView : BaseFullScreenTabbedFragment<ICopyAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_copy_app;

        /// <summary>
        /// These expression-bodied properties run FindViewById again on every access instead of
        /// caching the view.
        /// </summary>
        private CopyHelpButtonView CopyHelpButtonView => FindViewById<CopyHelpButtonView>(Resource.Id.copyHelpButtonView);
        private TextView NotAvailableForSharedAccountsTextView => FindViewById<TextView>(Resource.Id.notAvailableForSharedAccountsTextView);
        private View NotAvailableForSharedAccountsBackgroundView => FindViewById<View>(Resource.Id.notAvailableForSharedAccountsBackgroundView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ICopyAppViewModel>, ICopyAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The tap and enabled state are bound to the button's inner ClickArea, while
            // visibility applies to the whole button view; the notice text and its background
            // share one flag so they show and hide together.
            bindingSet
                .BindClickAndEnability(CopyHelpButtonView.ClickArea, vm => vm.ShowHelpCommand)
                .BindVisibility( CopyHelpButtonView, vm => vm.IsCopyHelpButtonVisible)
                .BindVisibility(NotAvailableForSharedAccountsTextView, vm => vm.ShowNotAvailableForSharedAccounts)
                .BindVisibility(NotAvailableForSharedAccountsBackgroundView, vm => vm.ShowNotAvailableForSharedAccounts);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The notice text is set in code from the localized string table, after the base class
            // has done its own localization.
            NotAvailableForSharedAccountsTextView.Text = MobileStrings.TheCTraderCopyFunctionalityIsCurrentlyUnavailableForSharedAccountsItWillBecomeAvailableInOneOfTheNextReleases;
        }

        public override BindMode Prebind(ICopyAppViewModel viewModel)
        {
            // Applies the current IsCopyHelpButtonVisible value, converted by ToViewState,
            // straight to the view, so the initial visibility does not wait for the binding made
            // in CreateBindings.
            CopyHelpButtonView.Visibility = viewModel.IsCopyHelpButtonVisible.ToViewState();

            return BindMode.Normal;
        }
    }
}
