/*
 * Shows the demo-account deposit form as a custom Android view. The base class inflates the layout
 * named by LayoutId. CreateBindings connects the amount field, the comment field, the submit
 * button and the account and balance labels to IDepositDemoViewModel. Localize fills in the fixed
 * captions. Each control property runs FindViewById on every access rather than caching the
 * result.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// Register gives the class this Java name, and layout XML has to use that name as its tag to
    /// inflate the view, so renaming it breaks those layouts.
    /// </summary>
    [Register("mirinex.DepositDemoView")]
    public class DepositDemoView : BindableView<DepositDemoView, IDepositDemoViewModel>
    {
        /// <summary>
        /// Android calls this (Context, IAttributeSet) constructor when it inflates the view from
        /// XML, so it must stay even though it only forwards to the base class.
        /// </summary>
        public DepositDemoView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_funds_management_deposit_demo;

        private TextView AccountTitle => FindViewById<TextView>(Resource.Id.FundsManagement_Deposit_AccountTitle_TextView);
        private TextView AccountValue => FindViewById<TextView>(Resource.Id.FundsManagement_Deposit_AccountValue_TextView);
        private DecoratedEditText CommentEditText => FindViewById<DecoratedEditText>(Resource.Id.FundsManagement_Deposit_Comment_Edit);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.FundsManagement_Deposit_Amount_NumericControl);
        private TextView AvailableForDepositValue => FindViewById<TextView>(Resource.Id.FundsManagement_Deposit_AvailableForDepositValue_TextView);
        private TextView BalanceTitle => FindViewById<TextView>(Resource.Id.FundsManagement_Deposit_AvailableForDepositTitle_TextView);
        private Button SubmitButton => FindViewById<Button>(Resource.Id.FundsManagement_Deposit_SubmitButton);

        /// <summary>
        /// The base bindings are applied first, and this method then adds the form bindings to the
        /// same set.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DepositDemoView, IDepositDemoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The hint takes the deposit currency name as the bound value and the localized format
            // string as the converter parameter, so the hint is rebuilt whenever the currency
            // changes. The balance colour is driven by the numeric BalanceAmount rather than the
            // formatted text. MaxDigitsAfterDot follows the asset precision, which limits how many
            // decimals the amount field takes.
            bindingSet
                .BindProperty(
                    AmountNumericControl,
                    v => v.Hint,
                    vm => vm.DepositCurrencyName,
                    StringFormatConverter.Instance,
                    MobileStrings.AmountToDeposit_Bracket_0_Bracket
                )
                .BindNumericWithValidation(
                    AmountNumericControl,
                    vm => vm.Amount
                )
                .BindTextWithValidation(
                    CommentEditText,
                    vm => vm.Comment
                )
                .BindClickAndEnability(
                    SubmitButton,
                    vm => vm.ApplyCommand
                )
                .BindText(
                    AvailableForDepositValue,
                    vm => vm.BalanceFormatted
                )
                .BindText(
                    AccountValue,
                    vm => vm.Account
                )
                .BindTextColorResourceId(
                    AvailableForDepositValue,
                    vm => vm.BalanceAmount,
                    ZeroAndPositiveToGreenNegativeToRedColorConverter.Instance
                )
                .BindProperty(
                    AmountNumericControl,
                    v => v.MaxDigitsAfterDot,
                    vm => vm.AssetDigitsViewModel.Value
                );
        }

        protected override void Localize()
        {
            base.Localize();

            // Left-aligning the amount text is a layout choice, not a localized string, but it
            // sits here with the other one-time control setup.
            AmountNumericControl.HorizontalTextGravity = NumericControl.HorizontalTextAlignment.Start;
            // These captions never change with the view model, so they are assigned directly
            // instead of being bound.
            CommentEditText.Hint = MobileStrings.FundsManagement_Withdrawal_CommentTitle;
            AccountTitle.Text = MobileStrings.Account;
            SubmitButton.Text = MobileStrings.DepositAsVerb;
            BalanceTitle.Text = MobileStrings.BalanceColon;
        }
    }
}
