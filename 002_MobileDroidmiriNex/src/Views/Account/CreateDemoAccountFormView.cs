/*
 * Lays out the form for opening a demo account and wires its controls to an
 * ICreateDemoAccountFormViewModel: currency choice, starting deposit, summary text, advanced
 * settings and the create button. CreateBindings connects each control to the view model,
 * OnLayoutReady sets how the currency and deposit lists draw their items, and Localize fills in
 * the static labels. Every control property runs FindViewById again on each access instead of
 * caching the view.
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
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.CreateAccount.Demo;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Validation;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Views.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Register gives the class a fixed Java name, so the layout inflater can create it by that
    /// name.
    /// </summary>
    [Register("ctrader.CreateDemoAccountFormView")]
    public class CreateDemoAccountFormView : BindableConstraintView<CreateDemoAccountFormView, ICreateDemoAccountFormViewModel>
    {
        public CreateDemoAccountFormView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.CreateDemoAccountFormView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CreateDemoAccountFormView, ICreateDemoAccountFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The currency combo box takes its items from Currencies and its selection from
            // Currency in a single call.
            bindingSet.BindComboBox(CurrencyComboBox, vm => vm.Currencies, vm => vm.Currency);

            // The deposit spinner offers the predefined amounts as a list and also accepts a typed
            // value, which is bound to DepositViewModel.Value.
            bindingSet.BindProperty(DepositSpinner, v => v.ItemsSource, vm => vm.DepositViewModel.PredefinedValues)
                .BindProperty(DepositSpinner, v => v.Value, vm => vm.DepositViewModel.Value)
                .BindProperty(DepositSpinner, v => v.Error, vm => vm.DepositViewModel.Errors["Value"], MvxBindingMode.OneWay);

            // The button is clickable only while CreateAccountCommand can execute, so the view
            // model decides when the form may be submitted.
            bindingSet.BindClickAndEnability(CreateAccountButton, vm => vm.CreateAccountCommand);

            // The nested settings view gets its own view model as its data context, so its
            // bindings resolve against AdvancedAccountSettingsViewModel and not this form's view
            // model.
            bindingSet.BindDataContext(AdvancedAccountSettingsView, vm => vm.AdvancedAccountSettingsViewModel);
            bindingSet.BindText(SummaryTextView, vm => vm.Summary);
        }

        private TextView DepositTitleTextView => FindViewById<TextView>(Resource.Id.depositTitleTextView);

        private TextView CurrencyTitleTextView => FindViewById<TextView>(Resource.Id.currencyTitleTextView);

        private Button CreateAccountButton => FindViewById<Button>(Resource.Id.createAccountButton);

        private ComboBox CurrencyComboBox => FindViewById<ComboBox>(Resource.Id.currencyComboBox);

        private EditableBindableSpinner DepositSpinner => FindViewById<EditableBindableSpinner>(Resource.Id.depositSpinner);

        private AdvancedAccountSettingsView AdvancedAccountSettingsView => FindViewById<AdvancedAccountSettingsView>(Resource.Id.advancedAccountSettingsView);

        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.summaryTextView);

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            CurrencyComboBox.Adapter
                .SetDropdownItemViewCreator(CurrencyDropDownItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(CurrencySelectedItemView.CreateAndInitialize);
            // Deposit items are decimals, so the adapter uses the shared converter to turn each
            // one into plain text.
            DepositSpinner.Adapter.SetPlainTextItemView(DecimalToStringConverter.Instance);
            // This caps typed deposit input at 8 decimal places, e.g. "100.123456789" cannot be
            // entered beyond "100.12345678".
            DepositSpinner.SetMaxDigitsAfterDot(8);
        }

        protected override void Localize()
        {
            base.Localize();
            DepositTitleTextView.Text = MobileStrings.DepositAsNoun;
            CurrencyTitleTextView.Text = MobileStrings.Currency;
            CreateAccountButton.Text = MobileStrings.OpenDemoAccount;
        }
    }
}
