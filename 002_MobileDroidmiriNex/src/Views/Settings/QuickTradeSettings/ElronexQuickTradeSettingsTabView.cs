/*
 * Elronex quick trade settings tab. After the layout is inflated, it sets up the mode combo box
 * and binds the single-tap switch, stop loss and take profit controls, market order checkbox,
 * disclaimer, agreement text and mode picker to IElronexQuickTradeSettingsTabViewModel. It also
 * fills the fixed labels from MobileStrings. The combo box's item display is set in
 * OnLayoutCreated, and CreateBindings later binds its options and selection. Every control is a
 * property that looks its view up by id on each read, so the layout must already be inflated when
 * they are used.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using Google.Android.Material.TextView;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings
{
    public sealed class ElronexQuickTradeSettingsTabView : TabFragment<IElronexQuickTradeSettingsTabViewModel>
    {
        protected override int LayoutId => 2131427698;
        
        /// <summary>
        /// Defaults to Low and stays settable, so the priority can be changed from outside after
        /// construction.
        /// </summary>
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Low;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Shows each mode option as plain text from its Title. This runs after the base has
            // created the layout, so ModeComboBox can be found.
            ModeComboBox.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<QuickTradeMode>>(wrapper => wrapper.Title);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IElronexQuickTradeSettingsTabViewModel>, IElronexQuickTradeSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The switch reflects IsQuickTradeModeEnabled but is enabled only while
            // IsQuickTradeModeAllowed. When the mode is not allowed, both the disclaimer text and
            // its icon become visible, and the mode group is shown only while the mode is enabled.
            // StopLossViewModel and TakeProfitViewModel are cast to the interfaces these controls
            // bind to. The agreement text is a formatted string that
            // QuickTradeSettingsAgreementCombiner builds from AgreementHeader and BrokerName.
            bindingSet
                .BindChecked(EnableSingleTapSwitcher, vm => vm.IsQuickTradeModeEnabled, MvxBindingMode.Default)
                .BindEnability(EnableSingleTapSwitcher, model => model.IsQuickTradeModeAllowed, MvxBindingMode.Default)
                .BindDataContext(StopLossControl, vm => (IStopLossViewModel)vm.StopLossViewModel)
                .BindDataContext(TakeProfitControl, vm => (IProtectionViewModel)vm.TakeProfitViewModel)
                .BindChecked(MarketOrderCheckBox, vm => vm.IsMarketOrderEnabled, MvxBindingMode.Default)
                .BindInvertedVisibility(QuickTradeModeDisclaimerTextView, vm => vm.IsQuickTradeModeAllowed)
                .BindInvertedVisibility(QuickTradeModeDisclaimerImageView, vm => vm.IsQuickTradeModeAllowed)
                .BindVisibility(QuickTradeModeGroup, vm => vm.IsQuickTradeModeEnabled)
                .BindText(QuickTradeModeDescriptionTextView, vm => vm.ModeDescription, MvxBindingMode.Default)
                .BindManyProperties(
                    QuickTradeModeAgreement,
                    "TextFormatted",
                    QuickTradeSettingsAgreementCombiner.Instance,
                    vm => vm.AgreementHeader,
                    vm => vm.BrokerName)
                .BindComboBox(ModeComboBox, vm => vm.ModeOptions, vm => vm.SelectedMode);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // These labels are set once in code from localized strings rather than bound to the
            // view model.
            SingleTapTextView.Text = MobileStrings.QuickTrade;
            ModeTextView.Text = MobileStrings.QuickTradeMode;
            MarketOrderCheckBox.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderIncludingOrdersToClosePosition;
            MarketOrderCheckBoxDescription.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderCheckBoxDescription;
            QuickTradeModeDisclaimerTextView.Text = MobileStrings.ElronexQuickTradeSettingsTabView_QuickTradeSingleTapModeIsNotAvailableForLimitedRiskAccounts;
        }
        
        /// <summary>
        /// No lookup is cached: each read of these properties calls FindViewById again with its
        /// resource id.
        /// </summary>
        private SwitchCompat EnableSingleTapSwitcher => FindViewById<SwitchCompat>(2131232443);
        
        private StopLossControl StopLossControl => FindViewById<StopLossControl>(2131232454);
        
        private TakeProfitControl TakeProfitControl => FindViewById<TakeProfitControl>(2131232455);
        
        private ImageView QuickTradeModeDisclaimerImageView => FindViewById<ImageView>(2131232451);
        
        private TextView QuickTradeModeAgreement => FindViewById<TextView>(2131232460);
        
        private CheckBox MarketOrderCheckBox => FindViewById<CheckBox>(2131232446);
        
        private TextView MarketOrderCheckBoxDescription => FindViewById<TextView>(2131232447);
        
        private TextView SingleTapTextView => FindViewById<TextView>(2131232444);
        
        private TextView QuickTradeModeDisclaimerTextView => FindViewById<TextView>(2131232452);
        
        /// <summary>
        /// This lookup searches the fragment's View directly, unlike the neighbouring ones.
        /// </summary>
        private ComboBox ModeComboBox => View.FindViewById<ComboBox>(2131232458);
        
        private TextView ModeTextView => FindViewById<TextView>(2131232448);
        
        private TextView QuickTradeModeDescriptionTextView => FindViewById<TextView>(2131232450);
        
        private Group QuickTradeModeGroup => FindViewById<Group>(2131232453);
    }
}
