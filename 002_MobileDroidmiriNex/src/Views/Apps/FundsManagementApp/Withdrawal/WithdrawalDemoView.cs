/*
 * Shows the demo-account withdrawal form as a custom Android view. It is shaped like the deposit
 * form but is bound to IWithdrawalDemoViewModel. The base class inflates the layout from LayoutId.
 * CreateBindings connects the amount, comment, submit button, account and available-amount
 * controls to the view model, and Localize sets the fixed texts. Controls are found by resource id
 * on every property access.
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
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// Register sets the Java class name that layout XML uses as the element tag, and
    /// WithdrawalTabView's layout has to refer to it by that name.
    /// </summary>
    [Register("mirinex.WithdrawalDemoView")]
    public class WithdrawalDemoView : BindableView<WithdrawalDemoView, IWithdrawalDemoViewModel>
    {
        /// <summary>
        /// Android uses this constructor when it inflates the view from a layout.
        /// </summary>
        public WithdrawalDemoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_funds_management_withdrawal_demo;

        private TextView AccountTitle => FindViewById<TextView>(Resource.Id.FundsManagement_Withdrawal_AccountTitle_TextView);
        private TextView AccountValue => FindViewById<TextView>(Resource.Id.FundsManagement_Withdrawal_AccountValue_TextView);
        private DecoratedEditText CommentEditText => FindViewById<DecoratedEditText>(Resource.Id.FundsManagement_Withdrawal_Comment_Edit);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.FundsManagement_Withdrawal_Amount_NumericControl);
        private TextView AvailableForWithdrawalValue => FindViewById<TextView>(Resource.Id.FundsManagement_Withdrawal_AvailableForWithdrawalValue_TextView);
        private TextView AvailableForWithdrawalTitle => FindViewById<TextView>(Resource.Id.FundsManagement_Withdrawal_AvailableForWithdrawalTitle_TextView);
        private Button SubmitButton => FindViewById<Button>(Resource.Id.FundsManagement_Withdrawal_SubmitButton);

        /// <summary>
        /// The base bindings are applied first so that the form bindings add to them rather than
        /// replace them.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<WithdrawalDemoView, IWithdrawalDemoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The amount hint combines the localized title format, passed as the converter
            // parameter, with DepositCurrencyName as the value. The colour of the available amount
            // comes from the numeric AvailableForWithdrawalAmount, not from its formatted string,
            // so the converter sees a number. MaxDigitsAfterDot is tied to the asset precision,
            // which caps the decimals the field accepts.
            bindingSet
                .BindProperty(
                    AmountNumericControl,
                    v => v.Hint,
                    vm => vm.DepositCurrencyName,
                    StringFormatConverter.Instance,
                    MobileStrings.FundsManagement_Withdrawal_AmountTitle_0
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
                    AvailableForWithdrawalValue,
                    vm => vm.AvailableForWithdrawalFormatted
                )
                .BindText(
                    AccountValue,
                    vm => vm.Account
                )
                .BindTextColorResourceId(
                    AvailableForWithdrawalValue,
                    vm => vm.AvailableForWithdrawalAmount,
                    ZeroAndPositiveToGreenNegativeToRedColorConverter.Instance
                )
                .BindProperty(
                    AmountNumericControl,
                    v => v.MaxDigitsAfterDot,
                    vm => vm.AssetDigitsViewModel.Value
                );
        }

        /// <summary>
        /// Applies texts and settings that do not depend on the view model, after the base class
        /// has done its own localization.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            // This sets the amount text alignment, which has nothing to do with language but is
            // done here with the rest of the one-time setup.
            AmountNumericControl.HorizontalTextGravity = NumericControl.HorizontalTextAlignment.Start;
            CommentEditText.Hint = MobileStrings.FundsManagement_Withdrawal_CommentTitle;
            AccountTitle.Text = MobileStrings.Account;
            // This label names the value shown in AvailableForWithdrawalValue.
            AvailableForWithdrawalTitle.Text = MobileStrings.AvailableForWithdrawalColon;
            SubmitButton.Text = MobileStrings.WithdrawalAsVerb;
        }
    }
}
