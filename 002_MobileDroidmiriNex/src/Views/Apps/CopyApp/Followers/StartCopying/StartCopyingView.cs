/*
 * Full-screen fragment where a follower picks an account, enters an amount and starts copying a
 * strategy. It hosts title, fees, warnings and errors child views, and hands each child its own
 * sub view model through a data-context binding, so the child's own bindings run against that
 * object. The amount control, account combo box and buttons bind to the main view model and its
 * AccountSelectorViewModel. Two flags swap whole areas of the screen. IsInitialized switches
 * between the progress bar and the main content, and the selector's IsVisible switches between the
 * start-copying controls and a manage-accounts prompt.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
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
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;

public class StartCopyingView : BaseFullScreenFragment<IStartCopyingViewModel>
{
    protected override int LayoutId => Resource.Layout.StartCopyingView;

    /// <summary>
    /// Each view property repeats FindViewById whenever it is read, so no references are cached
    /// across layout changes.
    /// </summary>
    private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.title);

    private StartCopyingFeesView FeesView => FindViewById<StartCopyingFeesView>(Resource.Id.feesView);

    private StartCopyingWarningsView WarningsView => FindViewById<StartCopyingWarningsView>(Resource.Id.warningsView);

    private StartCopyingErrorsView ErrorsView => FindViewById<StartCopyingErrorsView>(Resource.Id.errorsView);

    private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.amountTitle);

    private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.currencyName);

    private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.numericControl);

    private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.availableFunds);

    private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.info);

    private Button StartCopyingButton => FindViewById<Button>(Resource.Id.startCopyingButton);

    private TextView AccountWarningTextView => FindViewById<TextView>(Resource.Id.accountWarning);

    private Button ManageAccountsButton => FindViewById<Button>(Resource.Id.manageAccountsButton);

    private Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.manageAccountsGroup);

    private Group StartCopyingGroup => FindViewById<Group>(Resource.Id.startCopyingGroup);

    private ComboBoxWithMultipleLayouts AccountSelectorComboBox =>
        FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.accountSelectorComboBox);

    private TextView AccountTextView => FindViewById<TextView>(Resource.Id.accountText);

    private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.accountSelectorInfoButton);

    private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.brokerName);

    private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.brokerDetails);

    private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.mainContainer);

    private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);

    protected override void CreateBindings(View view,
        MvxFluentBindingDescriptionSet<BaseFragment<IStartCopyingViewModel>, IStartCopyingViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        bindingSet.BindText(AvailableFundsTextView, vm => vm.AvailableFundsFormatted);
        // The currency label follows the deposit currency of the account selected in the combo box
        // bound below.
        bindingSet.BindText(CurrencyNameTextView, vm => vm.AccountSelectorViewModel.SelectedAccount.Account.DepositCurrency);
        bindingSet.BindClickAndEnability(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.InfoTooltipCommand);
        bindingSet.BindText(BrokerNameTextView, vm => vm.AccountSelectorViewModel.BrokerTitle);
        bindingSet.BindText(BrokerDetailsTextView, vm => vm.AccountSelectorViewModel.BrokerDetails);

        // The amount is two-way bound through the validating numeric helper.
        bindingSet.BindNumericWithValidation(AmountNumericControl, vm => vm.Amount);
        // Input is disabled while the errors view model reports CanStartCopy as false, so blocking
        // errors stop editing as well as being listed.
        bindingSet.BindEnability(AmountNumericControl, vm => vm.ErrorsViewModel.CanStartCopy);
        // AssetDigits caps the decimal places. For example, a value of 2 allows at most two digits
        // after the dot.
        bindingSet.BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.AssetDigits);

        // Each child view receives its sub view model as its data context instead of the whole
        // screen model.
        bindingSet.BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel);
        bindingSet.BindDataContext(FeesView, vm => vm.FeesViewModel);
        bindingSet.BindDataContext(WarningsView, vm => vm.WarningsViewModel);
        bindingSet.BindDataContext(ErrorsView, vm => vm.ErrorsViewModel);

        // The start button and the amount info icon are wired to commands through the same
        // click-and-enabled helper.
        bindingSet.BindClickAndEnability(StartCopyingButton, vm => vm.StartCopyingCommand);
        bindingSet.BindClickAndEnability(InfoImageView, vm => vm.ShowAmountInfoCommand);

        // The same IsVisible flag drives both groups, one directly and one inverted. When it is
        // true the start-copying group shows and the manage-accounts group hides, and when it is
        // false the reverse happens.
        bindingSet.BindVisibility(StartCopyingGroup, vm => vm.AccountSelectorViewModel.IsVisible).BindInvertedVisibility(ManageAccountsGroup, vm => vm.AccountSelectorViewModel.IsVisible);
        bindingSet.BindClickAndEnability(ManageAccountsButton, vm => vm.ManageAccountsCommand);
        // The items and the selection both bind to the account selector. Picking an item updates
        // SelectedAccount, which in turn feeds the currency name binding above.
        bindingSet.BindComboBoxWithMultipleLayouts(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.AccountSelectorItems, vm => vm.AccountSelectorViewModel.SelectedAccount);

        // The same pattern applies here: the progress bar is visible only until IsInitialized
        // becomes true, and then the main container replaces it.
        bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized).BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
    }

    /// <summary>
    /// The template selector is attached once the layout exists, letting the combo box pick a
    /// layout per account item.
    /// </summary>
    protected override void OnLayoutCreated()
    {
        base.OnLayoutCreated();

        AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        AmountTitleTextView.Text = MobileStrings.AmountToInvest;
        // The localized button text is upper-cased at runtime rather than stored in upper case.
        StartCopyingButton.Text = MobileStrings.StartCopying.ToUpper();
        AccountTextView.Text = MobileStrings.Account;
        AccountWarningTextView.Text = MobileStrings.YouDontHaveLinkedTradingAccountsAvailableForCopying;
        ManageAccountsButton.Text = MobileStrings.ManageAccounts;
    }
}
