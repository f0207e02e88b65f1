/*
 * Shows a full-screen form where a follower enters an amount, picks a source account and submits
 * it through the view model's add-funds command. CreateBindings connects layout widgets to
 * IAddFundsViewModel and to its nested title, account-selector, currency and equity view models.
 * Localize fills the fixed labels, and Prebind disables the submit button before the bindings
 * attach. The form container stays hidden, with a progress bar in its place, until the view model
 * reports IsInitialized. Every widget property below looks up its view by resource id each time it
 * is read.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AddFunds
{
    public class AddFundsView : BaseFullScreenFragment<IAddFundsViewModel>
    {
        /// <summary>
        /// Layout resource that holds every id the widget properties below look up.
        /// </summary>
        protected override int LayoutId { get; } = Resource.Layout.followeraccount_addfunds_view;

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IAddFundsViewModel>, IAddFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // MaxDigitsAfterDot follows CurrencyDigitsViewModel.Value, so the amount field accepts
            // as many decimals as the currency allows. Equity text passes through
            // StringFormatConverter with the equity template as its parameter. Available funds
            // instead use a one-way delegate that calls Format on the template with the
            // AvailableFundsString value.
            bindingSet
                .BindDataContext(this.TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindClickAndEnability(this.AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.InfoTooltipCommand)
                .BindText(this.BrokerNameTextView, vm => vm.AccountSelectorViewModel.BrokerTitle)
                .BindText(this.BrokerDetailsTextView, vm => vm.AccountSelectorViewModel.BrokerDetails)
                .BindNumericWithValidation(this.AmountNumericControl, vm => vm.Amount)
                .BindProperty(this.AmountNumericControl, control => control.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value)
                .BindVisibility(this.WarningMessageTextView, vm => vm.IsWarningMessageVisible)
                .BindClickAndEnability(this.AddFundsButton, vm => vm.AddFundsCommand)
                .BindClickAndEnability(this.InfoImageView, vm => vm.OpenAmountTooltipCommand)
                .BindText(this.EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindText(this.CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindOneWay(this.AvailableFundsTextView, (v, value) => v.Text = MobileStrings.Copy_AddFunds_AvailableFundsTemplate.Format(value), vm => vm.AvailableFundsString);

            // The template selector is assigned before the second chain binds the combo box items
            // and selection, so account entries can use different item layouts.
            this.AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();

            // The from-account label, combo box and info button share
            // AccountSelectorViewModel.IsVisible, so they show and hide together. MainContainer
            // and ProgressBar are bound to the same IsInitialized flag in opposite senses, so one
            // replaces the other while loading.
            bindingSet
                .BindVisibility(this.FromAccountTextView, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(this.AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(this.AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindComboBoxWithMultipleLayouts(this.AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.AccountSelectorItems, vm => vm.AccountSelectorViewModel.SelectedAccount)
                .BindVisibility(this.MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(this.ProgressBar, vm => vm.IsInitialized);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            this.WarningMessageTextView.Text = MobileStrings.Copy_AddFunds_WarningMessage;
            this.AmountTitleTextView.Text = MobileStrings.Copy_AddFunds_AmountToAdd;
            this.AddFundsButton.Text = MobileStrings.AddFunds;
            this.FromAccountTextView.Text = MobileStrings.FromAccount;
        }

        /// <summary>
        /// Disables the add-funds button before binding, so it starts unclickable until the
        /// AddFundsCommand enability binding sets its state. The base result is ignored and OneTime
        /// is returned.
        /// </summary>
        public override BindMode Prebind(IAddFundsViewModel viewModel)
        {
            base.Prebind(viewModel);

            AddFundsButton.Enabled = false;

            return BindMode.OneTime;
        }

        /// <summary>
        /// Each property runs a fresh FindViewById on every read, so the views must already be
        /// present in the inflated layout.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.TitleView);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.AmountNumericControl);
        private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.InfoImageView);
        private Button AddFundsButton => FindViewById<Button>(Resource.Id.AddFundsButton);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.WarningMessageTextView);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.EquityTextView);
        private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.AvailableFundsTextView);
        /// <summary>
        /// Note the differing id: this label maps to AmountTextView.
        /// </summary>
        private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.AmountTextView);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.CurrencyNameTextView);
        private ComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.AccountSelectorComboBox);
        private TextView FromAccountTextView => FindViewById<TextView>(Resource.Id.FromAccountTextView);
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.BrokerNameTextView);
        private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.BrokerDetailsTextView);
        private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.AccountSelectorInfoButton);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.MainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);
    }
}
