/*
 * Generic quick trade settings tab bound to IGenericQuickTradeSettingsTabViewModel. It has the
 * same single-tap switch, disclaimer, agreement text and mode combo box as the Elronex tab, adds a
 * market range control next to stop loss and take profit, and has no market order checkbox.
 * OnLayoutCreated sets how mode options are displayed, CreateBindings wires each control to the
 * view model, and Localize sets the fixed labels. Every control is found through View.FindViewById
 * on each property read, so these members work only while the fragment's View exists.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;

using Google.Android.Material.TextView;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings
{

    public sealed class QuickTradeSettingsView : TabFragment<IGenericQuickTradeSettingsTabViewModel>
    {
        protected override int LayoutId => 2131427877;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Shows each mode option as plain text from its Title, after the base call has built
            // the layout.
            ModeComboBox.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<QuickTradeMode>>(wrapper => wrapper.Title);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IGenericQuickTradeSettingsTabViewModel>, IGenericQuickTradeSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The switch is checked from IsQuickTradeModeEnabled and enabled only while
            // IsQuickTradeModeAllowed. The disclaimer icon and text appear exactly when the mode
            // is not allowed, and the mode group shows only while the mode is enabled. The market
            // range, stop loss and take profit controls each take their own child view model as
            // data context, with no casts. QuickTradeSettingsAgreementCombiner joins
            // AgreementHeader and BrokerName into TextFormatted.
            bindingSet
                .BindChecked(EnableSingleTapSwitcher, vm => vm.IsQuickTradeModeEnabled, MvxBindingMode.Default)
                .BindEnability(EnableSingleTapSwitcher, model => model.IsQuickTradeModeAllowed, MvxBindingMode.Default)
                .BindDataContext(MarketRangeControl, vm => vm.MarketRangeViewModel)
                .BindDataContext(StopLossControl, vm => vm.StopLossViewModel)
                .BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindInvertedVisibility(QuickTradeModeDisclaimerImageView, vm => vm.IsQuickTradeModeAllowed)
                .BindInvertedVisibility(QuickTradeModeDisclaimerTextView, vm => vm.IsQuickTradeModeAllowed)
                .BindVisibility(QuickTradeModeGroup, vm => vm.IsQuickTradeModeEnabled)
                .BindText(QuickTradeModeDescriptionTextView, vm => vm.ModeDescription, MvxBindingMode.Default)
                .BindManyProperties(
                    QuickTradeModeAgreementTextView,
                    "TextFormatted",
                    QuickTradeSettingsAgreementCombiner.Instance,
                    vm => vm.AgreementHeader,
                    vm => vm.BrokerName)
                .BindComboBox(ModeComboBox, vm => vm.ModeOptions, vm => vm.SelectedMode);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only three labels are localized here; the agreement and mode description texts come
            // from bindings instead.
            EnableSingleTapTextView.Text = MobileStrings.QuickTrade;
            ModeTextView.Text = MobileStrings.QuickTradeMode;
            QuickTradeModeDisclaimerTextView.Text = MobileStrings.QuickTradeSettingsTabView_NotAvailableForLimitedRiskAccounts;
        }

        /// <summary>
        /// Each lookup searches the fragment's View by resource id every time it is read, so
        /// nothing is cached.
        /// </summary>
        private TextView QuickTradeModeDisclaimerTextView => View.FindViewById<TextView>(2131233049);

        private ImageView QuickTradeModeDisclaimerImageView => View.FindViewById<ImageView>(2131233048);

        private TextView EnableSingleTapTextView => View.FindViewById<TextView>(2131233040);
        
        private TextView QuickTradeModeAgreementTextView => View.FindViewById<TextView>(2131233046);
        
        private TakeProfitControl TakeProfitControl => View.FindViewById<TakeProfitControl>(2131233052);

        private StopLossControl StopLossControl => View.FindViewById<StopLossControl>(2131233051);

        private MarketRangeControl MarketRangeControl => View.FindViewById<MarketRangeControl>(2131233042);

        private SwitchCompat EnableSingleTapSwitcher => View.FindViewById<SwitchCompat>(2131233039);
        
        private ComboBox ModeComboBox => View.FindViewById<ComboBox>(2131233043);
        
        private TextView ModeTextView => View.FindViewById<TextView>(2131233045);
        
        private TextView QuickTradeModeDescriptionTextView => View.FindViewById<TextView>(2131233047);
        
        private Group QuickTradeModeGroup => View.FindViewById<Group>(2131233050);
    }

}
