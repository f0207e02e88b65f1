/*
 * Lays out the form for opening a live account and binds it to an ICreateLiveAccountFormViewModel.
 * It has the same currency combo box, summary, advanced settings and create button as the demo
 * form, but no deposit field. The bindings are chained fluently on one binding set, OnLayoutReady
 * sets how currency items are drawn, and Localize writes the currency label and the button text.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.CreateAccount.Live;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Account
{
    [Register("ctrader.CreateLiveAccountFormView")]
    public class CreateLiveAccountFormView : BindableConstraintView<CreateLiveAccountFormView, ICreateLiveAccountFormViewModel>
    {
        public CreateLiveAccountFormView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.CreateLiveAccountFormView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CreateLiveAccountFormView, ICreateLiveAccountFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The create button is enabled and clickable only while CreateAccountCommand can
            // execute.
            bindingSet.BindClickAndEnability(CreateAccountButton, vm => vm.CreateAccountCommand)
                .BindDataContext(AdvancedAccountSettingsView, vm => vm.AdvancedAccountSettingsViewModel)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindComboBox(CurrencyComboBox, vm => vm.Currencies, vm => vm.Currency);
        }

        private TextView CurrencyTitleTextView => FindViewById<TextView>(Resource.Id.currencyTitleTextView);

        private Button CreateAccountButton => FindViewById<Button>(Resource.Id.createAccountButton);

        private ComboBox CurrencyComboBox => FindViewById<ComboBox>(Resource.Id.currencyComboBox);

        private AdvancedAccountSettingsView AdvancedAccountSettingsView => FindViewById<AdvancedAccountSettingsView>(Resource.Id.advancedAccountSettingsView);

        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.summaryTextView);

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The dropdown rows and the closed, selected row use different item view factories, so
            // each state can look different.
            CurrencyComboBox.Adapter
                .SetDropdownItemViewCreator(CurrencyDropDownItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(CurrencySelectedItemView.CreateAndInitialize);
        }

        protected override void Localize()
        {
            base.Localize();
            CurrencyTitleTextView.Text = MobileStrings.Currency;
            // The button text is the only label that differs from the demo form, apart from the
            // deposit labels that form also has.
            CreateAccountButton.Text = MobileStrings.OpenLiveAccount;
        }
    }
}
