/*
 * Custom bindable view holding the form for creating a price alert: symbol picker with live
 * quotes, bid/ask and higher/lower switches, spot price input, popup checkbox, comment and create
 * button. CreateBindings wires every control to ICreateNewAlertContentViewModel, OnLayoutReady
 * configures the symbol combo box adapter once the views exist, and Localize fills in static
 * labels. A hosting fragment supplies the view model as this view's data context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// The registered Java name lets layout XML inflate this class by name.
    /// </summary>
    [Register("ctrader.CreateNewAlertContentView")]
    public class CreateNewAlertContentView : BindableView<CreateNewAlertContentView, ICreateNewAlertContentViewModel>
    {
        protected override int LayoutId => Resource.Layout.CreateNewAlertContentView;

        public CreateNewAlertContentView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        
        /// <summary>
        /// Both switches bind through converters that turn the enum value into the switch's
        /// right-item-selected flag, so what each side means depends on those converters together
        /// with the labels set in Localize.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CreateNewAlertContentView, ICreateNewAlertContentViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(SymbolBidAskQuotesTextView, (ICreateNewAlertContentViewModel vm) => vm.SymbolSelectorViewModel.SelectedSymbolQuotes)
                .BindChecked(ShowPopupCheckbox, (ICreateNewAlertContentViewModel vm) => vm.ShowPopup)
                .BindWithValidation(IncrementableNumericControl, nameof(ICreateNewAlertContentViewModel.SpotPrice), (ICreateNewAlertContentViewModel vm) => vm.SpotPrice)
                .BindProperty(CommentEditText, (DecoratedEditText v) => v.Text, vm => vm.Comment)
                .BindClickAndEnability(SetPriceAlertButton, vm => vm.CreateAlertCommand)
                .BindVisibility(CantEditNotification, vm => vm.AccountIsSharedWithMe)
                .BindTwoSideSwitch(PriceTypeSwitch, vm => vm.SpotPriceType, Converters.SpotPriceTypeToIsSwitchRightItemSelectedConverter.Instance)
                .BindTwoSideSwitch(ConditionTypeSwitch, vm => vm.ConditionType, Converters.ConditionTypeToIsSwitchRightItemSelectedConverter.Instance);

            // Bound by the string name "StepSize" because no typed extension is used here; the
            // control's increment follows the selected symbol's PipSize.
            bindingSet
                .Bind(IncrementableNumericControl).For("StepSize").To((ICreateNewAlertContentViewModel vm) => vm.PipSize);

            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
        }
        /// <summary>
        /// The adapter exists only once the layout is ready, so item view creators are set here and
        /// not in the constructor; one creator serves both the dropdown rows and the selected item.
        /// </summary>
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            SymbolSelector.Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);

        }
        protected override void Localize()
        {
            base.Localize();
            // Left and right labels must pair with the right-selected flag that the converters
            // bound in CreateBindings produce: Bid and Higher sit on the left, Ask and Lower on
            // the right.
            PriceTypeSwitch.LeftOptionText = LocalizedStrings.MobileStrings.Bid;
            PriceTypeSwitch.RightOptionText = LocalizedStrings.MobileStrings.Ask;
            ConditionTypeSwitch.LeftOptionText = LocalizedStrings.MobileStrings.ConditionType_Higher;
            ConditionTypeSwitch.RightOptionText = LocalizedStrings.MobileStrings.ConditionType_Lower;

            // The symbol title comes from a broker-specific provider resolved from the root
            // container, unlike the other labels, which come from the shared localized strings.
            var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            
            SymbolNameSpinnerTitleTextView.Text = brokerSpecificStringsProvider.SelectSymbol;
            
            SpotPriceTypeTextView.Text = LocalizedStrings.MobileStrings.NotifyMeWhen;
            
            ConditionTypeTextView.Text = LocalizedStrings.MobileStrings.Is;
            
            SpotPriceTextView.Text = LocalizedStrings.MobileStrings.OrEqualTo;
            
            ShowPopupCheckbox.Text = LocalizedStrings.MobileStrings.SetPriceAlertView_ShowPopup;
            
            CommentEditText.Hint = LocalizedStrings.MobileStrings.Comment;
            
            SetPriceAlertButton.Text = LocalizedStrings.MobileStrings.SetPriceAlertView_CreateAlert;

            CantEditNotificationTextView.Text = LocalizedStrings.MobileStrings.YouCantEditPriceAlertsForSharedAccount;
        }

        /// <summary>
        /// Every accessor below calls FindViewById on each access and relies on these IDs existing
        /// in CreateNewAlertContentView's layout.
        /// </summary>
        private ComboBox SymbolSelector => FindViewById<ComboBox>(Resource.Id.symbolSelectorComboBox);
        private Button SetPriceAlertButton => FindViewById<Button>(Resource.Id.setAlertButton);
        private CheckBox ShowPopupCheckbox => FindViewById<CheckBox>(Resource.Id.showPopupCheckbox);
        private DecoratedEditText CommentEditText => FindViewById<DecoratedEditText>(Resource.Id.commentEditText);
        private TextView ConditionTypeTextView => FindViewById<TextView>(Resource.Id.conditionTypeTextView);
        private TextView SpotPriceTextView => FindViewById<TextView>(Resource.Id.spotPriceTextView);
        private TextView SpotPriceTypeTextView => FindViewById<TextView>(Resource.Id.spotPriceTypeTextView);
        
        private TextView SymbolBidAskQuotesTextView => FindViewById<TextView>(Resource.Id.symbolBidAskQuotesTextView);

        private TextView SymbolNameSpinnerTitleTextView => FindViewById<TextView>(Resource.Id.symbolNameSpinnerTitleTextView);
        
        private TwoSideSwitch ConditionTypeSwitch => FindViewById<TwoSideSwitch>(Resource.Id.conditionTypeSwitch);

        private TwoSideSwitch PriceTypeSwitch => FindViewById<TwoSideSwitch>(Resource.Id.priceTypeSwitch);

        private AndroidX.ConstraintLayout.Widget.ConstraintLayout CantEditNotification => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.cantEditNotification);

        private TextView CantEditNotificationTextView => FindViewById<TextView>(Resource.Id.cantEditNotificationTextView);

        private IncrementableNumericControl IncrementableNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.supportedSpotPricePointsEditText);
    }
}
