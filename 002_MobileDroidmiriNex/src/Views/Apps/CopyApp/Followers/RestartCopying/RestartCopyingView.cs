/*
 * Builds the screen for restarting copying of a strategy provider, along with a bindable list view
 * for its warnings. The fragment looks up its child views by id and binds them to
 * IRestartCopyingViewModel through MvvmCross fluent bindings. It also sets fixed localized labels
 * in code and disables the restart button before binding begins. Sub-view-models for the title,
 * account selector, warnings and errors are passed to their own views as data contexts. A progress
 * bar takes the place of the main container until the view model reports it is initialized.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RestartCopying
{
    public class RestartCopyingView : BaseFullScreenFragment<IRestartCopyingViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.restart_copying_view;

        /// <summary>
        /// Each of these properties calls FindViewById on every access and caches nothing, so they
        /// only resolve once the layout has been inflated.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.strategy_provider_title_view);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.amount_numeric_control);
        private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.info_image_view);
        private Button RestartCopyingButton => FindViewById<Button>(Resource.Id.restart_copying_button);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.equity_value_text_view);
        private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.available_funds_value_text_view);
        private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.amount_title_text_view);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.currency_name_text_view);
        private TextView MinimalInvestmentValue => FindViewById<TextView>(Resource.Id.min_investment_value_text_view);
        private TextView MinimalInvestmentTitle => FindViewById<TextView>(Resource.Id.min_investment_title_text_view);
        
        private ComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.account_selector_combo_box);
        private TextView FromAccountTextView => FindViewById<TextView>(Resource.Id.from_account_text_view);
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.broker_name_text_view);
        private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.broker_details_text_view);
        private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.account_selector_info_button);
        
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.main_container);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);
            
        private RestartCopyingWarningsView WarningsView => FindViewById<RestartCopyingWarningsView>(Resource.Id.warnings_view);
        private RestartCopyingErrorsView ErrorsView => FindViewById<RestartCopyingErrorsView>(Resource.Id.errors_view);

        /// <summary>
        /// The numeric amount control binds two-way with validation, so user edits flow back into
        /// vm.Amount. Its MaxDigitsAfterDot follows the currency digits value. Equity and available
        /// funds go through StringFormatConverter, with a localized template as the parameter that
        /// the value is inserted into.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindClickAndEnability(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.InfoTooltipCommand)
                .BindText(BrokerNameTextView, vm => vm.AccountSelectorViewModel.BrokerTitle)
                .BindText(BrokerDetailsTextView, vm => vm.AccountSelectorViewModel.BrokerDetails)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount, null, MvxBindingMode.TwoWay)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value)
                
                .BindClickAndEnability(RestartCopyingButton, vm => vm.RestartCopyingCommand)
                .BindClickAndEnability(InfoImageView, vm => vm.OpenAmountTooltipCommand)
                
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindText(AvailableFundsTextView, vm => vm.AvailableFundsString, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_AvailableFundsTemplate)
                .BindText(MinimalInvestmentValue, vm => vm.FeesViewModel.MinInvestmentString);
                
            // The item template selector is assigned ahead of the combo box binding in the next
            // block, so bound items are laid out with it already in place.
            AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();
            
            // The label, combo box and info button all bind to the same IsVisible flag, so the
            // whole account selector shows or hides as one unit.
            bindingSet
                .BindVisibility(FromAccountTextView, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindComboBoxWithMultipleLayouts(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.AccountSelectorItems, vm => vm.AccountSelectorViewModel.SelectedAccount);
            
            // Both views bind to IsInitialized, one normally and one inverted. Only one of them
            // shows at a time: the progress bar while the flag is false, and the content once it
            // turns true.
            bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
                
            // The warnings view gets its own sub-view-model as data context, so its internal
            // bindings resolve against that model rather than this one.
            bindingSet
                .BindDataContext(WarningsView, vm => vm.WarningsViewModel);
                
            // Likewise, the errors view binds against ErrorsViewModel and not against the parent
            // view model.
            bindingSet
                .BindDataContext(ErrorsView, vm => vm.ErrorsViewModel);
        }

        /// <summary>
        /// These labels are set once from MobileStrings instead of through bindings, so they do not
        /// react to view model changes.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            AmountTitleTextView.Text = MobileStrings.Copy_AddFunds_AmountToAdd;
            RestartCopyingButton.Text = MobileStrings.RestartCopying;
            FromAccountTextView.Text = MobileStrings.AddFundsFromAccount;
            MinimalInvestmentTitle.Text = MobileStrings.MinInvestment;
        }

        /// <summary>
        /// The button is disabled here, before any bindings attach, and BindMode.Async is returned.
        /// After binding, its enabled state is driven by the RestartCopyingCommand binding set up
        /// in CreateBindings.
        /// </summary>
        public override BindMode Prebind(IRestartCopyingViewModel viewModel)
        {
            base.Prebind(viewModel);

            RestartCopyingButton.Enabled = false;

            return BindMode.Async;
        }
    }

    /// <summary>
    /// The Register attribute exposes the class to Java under this name, which lets it be
    /// referenced from layout files.
    /// </summary>
    [Register("mirinex.RestartCopyingWarningsView")]
    public class RestartCopyingWarningsView : BindableView<RestartCopyingWarningsView, IRestartCopyingWarningsViewModel>
    {
        /// <summary>
        /// The context-only constructor forwards a null attribute set to the base view.
        /// </summary>
        public RestartCopyingWarningsView(Context context) : base(context, null)
        {
        }

        public RestartCopyingWarningsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId { get; } = Resource.Layout.restart_copying_warnings_view;

        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.decorated_recycler_view);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RestartCopyingWarningsView, IRestartCopyingWarningsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The view holder creator is set before ItemsSource is bound, so the list can build
            // rows as soon as items arrive. Each row reuses the holder type from the start-copying
            // warnings list.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) =>
                new StartCopyingWarningsRecyclerViewHolder(itemView, context));

            // The recycler's items follow WarningViewModels, so each warning view model becomes
            // one row.
            bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.WarningViewModels);
        }
    }
}
