/*
 * Shows a full-screen form for taking funds out of a copy relationship, backed by
 * IRemoveFundsViewModel. Prebind runs first: it disables the remove button and picks the
 * ManualWithOneTime bind mode. CreateBindings then connects the amount input, fee texts, tooltip
 * buttons, account selector and warnings to the view model, and switches between the content and a
 * progress bar. Localize fills the fixed captions from MobileStrings. The control properties share
 * no cached state; each call looks its view up again in the inflated layout.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RemoveFunds
{
    public class RemoveFundsView : BaseFullScreenFragment<IRemoveFundsViewModel>
    {
        #region Properties

        /// <summary>
        /// Each accessor calls FindViewById on every read instead of storing the view, so it
        /// returns whatever the inflated layout holds at that moment.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.TitleView);
        private ComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.AccountSelectorComboBox);
        private TextView ToAccountTextView => FindViewById<TextView>(Resource.Id.ToAccountTextView);
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.BrokerNameTextView);
        private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.BrokerDetailsTextView);
        private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.AccountSelectorInfoButton);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.AmountToRemoveNumericControl);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.AddFundsCurrentCurrencyView);
        private TextView AmountToRemoveTextView => FindViewById<TextView>(Resource.Id.AmountToRemoveTextView);
        private TextView FeesToBeChargedTitleTextView => FindViewById<TextView>(Resource.Id.FeesToBeChargedTitleTextView);
        private TextView PerformanceFeeTitleTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeTitleTextView);
        private TextView AvailableToRemoveTitleTextView => FindViewById<TextView>(Resource.Id.AvailableToRemoveTitleTextView);
        private TextView PerformanceFeeValueString => FindViewById<TextView>(Resource.Id.PerformanceFeeValueStringTextView);
        private ImageView PerformanceFeeInfoButton => FindViewById<ImageView>(Resource.Id.PerformanceFeeInfoButton);
        private TextView ManagementFeeTitleTextView => FindViewById<TextView>(Resource.Id.ManagementFeeTitleTextView);
        private TextView ManagementFeeValueString => FindViewById<TextView>(Resource.Id.ManagementFeeValueStringTextView);
        private ImageView ManagementFeeFeeInfoButton => FindViewById<ImageView>(Resource.Id.ManagementFeeInfoButton);
        private ImageView RemoveFundsInfoButton => FindViewById<ImageView>(Resource.Id.RemoveFundsInfoButton);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.WarningMessageTextView);
        private TextView WarningMessageAboutDeactivateStopLossTextView => FindViewById<TextView>(Resource.Id.WarningMessageAboutDeactivateStopLossTextView);
        private ImageView WarningMessageAboutDeactivateStopLossInfoButton => FindViewById<ImageView>(Resource.Id.WarningMessageAboutDeactivateStopLossInfoButton);
        private FrameLayout WarningMessageAboutDeactivateStopLossLayout => FindViewById<FrameLayout>(Resource.Id.WarningMessageAboutDeactivateStopLossLayout);
        private Button RemoveFundsButton => FindViewById<Button>(Resource.Id.RemoveFundsButton);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.EquityValueTextView);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.MainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);

        #endregion

        #region Base class override

        /// <summary>
        /// Layout resource the base fragment inflates; every id used by the properties above must
        /// exist in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.fragment_remove_funds;

        /// <summary>
        /// Adds this screen's bindings to the shared binding set after the base class has added its
        /// own.
        /// </summary>
        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IRemoveFundsViewModel>, IRemoveFundsViewModel> bindingSet)
        {
            // Called first so the base bindings are in the set before the screen-specific ones.
            base.CreateBindings(view, bindingSet);
            // MaxDigitsAfterDot follows CurrencyDigitsViewModel, so the amount field accepts only
            // as many decimals as the selected currency allows. The available-to-remove and equity
            // texts go through StringFormatConverter, with a localized template as the converter
            // parameter. The stop-loss warning layout binds to a nullable bool, and the lambda
            // shows it only for true, so both null and false hide it.
            bindingSet
                .BindClickAndEnability(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.InfoTooltipCommand)
                .BindText(BrokerNameTextView, vm => vm.AccountSelectorViewModel.BrokerTitle)
                .BindText(BrokerDetailsTextView, vm => vm.AccountSelectorViewModel.BrokerDetails)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value)
                .BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindText(PerformanceFeeValueString, vm => vm.PerformanceFeeString)
                .BindClickAndEnability(PerformanceFeeInfoButton, vm => vm.OpenPerformanceFeeTooltipCommand)
                .BindClickAndEnability(RemoveFundsInfoButton, vm => vm.RemoveFundsInfoTooltipCommand)
                .BindText(ManagementFeeValueString, vm => vm.ManagementFeeString)
                .BindClickAndEnability(ManagementFeeFeeInfoButton, vm => vm.OpenManagementFeeTooltipCommand)
                .BindClickAndEnability(RemoveFundsButton, vm => vm.RemoveFundsCommand)
                .BindText(AvailableToRemoveTitleTextView, vm => vm.AvailableToRemoveString, StringFormatConverter.Instance, MobileStrings.Copy_RemoveFunds_AvailableToRemove__0)
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindVisibility(WarningMessageTextView, vm => vm.IsWarningMessageVisible)
                .BindVisibility(WarningMessageAboutDeactivateStopLossLayout, vm => vm.IsWarningMessageAboutDeactivatedOfStopLossVisible.Value, (bool? value) => value == true)
                .BindClickAndEnability(WarningMessageAboutDeactivateStopLossInfoButton, vm => vm.OpenWarningAboutDeactivateEquityStopLossTooltipCommand);
            // Assigned before the items binding below, so the combo box already has the selector
            // that picks a layout per item when the account list arrives.
            AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();
            // The caption, combo box and info button all bind to the same IsVisible flag, so the
            // account selector row shows or hides as one unit. The combo box takes its list from
            // AccountSelectorItems and links its selection to SelectedAccount.
            bindingSet
                .BindVisibility(ToAccountTextView, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindComboBoxWithMultipleLayouts(AccountSelectorComboBox, (IRemoveFundsViewModel vm) => vm.AccountSelectorViewModel.AccountSelectorItems, vm => vm.AccountSelectorViewModel.SelectedAccount);
            // IsInitialized drives both views in opposite directions. While it is false only the
            // progress bar shows, and once it turns true only the main container shows.
            bindingSet
                .BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        /// <summary>
        /// Sets only the fixed captions. Texts that depend on data, such as fees, equity and
        /// available amount, come from the bindings instead.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            // Each assignment uses its control property, which must find its view in the inflated
            // layout by now.
            AmountToRemoveTextView.Text = MobileStrings.AmountToRemove;
            FeesToBeChargedTitleTextView.Text = MobileStrings.Copy_FeesToBeChargedTitle;
            PerformanceFeeTitleTextView.Text = MobileStrings.PerformanceFeeColon;
            ManagementFeeTitleTextView.Text = MobileStrings.ManagementFeeColon;
            WarningMessageTextView.Text = MobileStrings.Copy_RemoveFundsWarningText;
            WarningMessageAboutDeactivateStopLossTextView.Text = MobileStrings.YourEquityStopLossWillBeRemoved;
            RemoveFundsButton.Text = MobileStrings.RemoveFunds;
            ToAccountTextView.Text = MobileStrings.ToAccount;
        }

        /// <summary>
        /// Runs before the bindings are created and tells the base class how to bind by returning a
        /// BindMode.
        /// </summary>
        public override Mobile.Droid.Infrastructure.Views.BindMode Prebind(IRemoveFundsViewModel viewModel)
        {
            // Base preparation runs before the button state is changed here.
            base.Prebind(viewModel);
            // The button starts disabled, so it cannot be tapped before the RemoveFundsCommand
            // binding sets its enabled state.
            RemoveFundsButton.Enabled = false;
            // Asks the infrastructure for the ManualWithOneTime mode with this view model.
            return Mobile.Droid.Infrastructure.Views.BindMode.ManualWithOneTime;
        }

        #endregion
    }
}
