/*
 * Shows the market-order tab of the create-order screen and keeps its controls in step with a
 * NewMarketOrderTabWrapperViewModel. Prebind waits for the view model to finish initializing, then
 * copies its current values straight into the controls in one pass. CreateBindings registers
 * MvvmCross bindings so later view-model changes reach the same controls, and the comment text
 * flows back to the model. Both paths configure the symbol selector's item views before it gets
 * its symbol list. Every control is looked up by resource id each time it is used, rather than
 * held in a field.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Traders;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using NewMarketOrderTabWrapperViewModel = Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.NewMarketOrderTabWrapperViewModel;
using Mobile.ViewModels.Base;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public class NewMarketOrderTabView : NewMarketOrderTabViewBase<NewMarketOrderTabWrapperViewModel>
    {
        protected override int LayoutId => Resource.Layout.NewMarketOrder;

        /// <summary>
        /// Base bindings are created first. The symbol selector's item view creators are then set
        /// before the combo box is bound, so any item views built from the bound symbols are
        /// SymbolSelectorItemView instances.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewMarketOrderTabWrapperViewModel>, NewMarketOrderTabWrapperViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            SetSymbolSelectorAdapterItemViewCreator();
            
            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
            
            bindingSet.BindDataContext(SymbolTakeProfitControl, vm => vm.TakeProfitViewModel);

            bindingSet.BindDataContext(SymbolStopLossControl, vm => vm.StopLossViewModel);

            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);

            bindingSet.BindProperty(CommentEditText, v => v.Text, vm => vm.Comment);
            
            bindingSet.BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid);
            
            bindingSet.BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled);
            
            // Each button's selected state comes from the same TradeSide value through its own
            // converter, so both buttons follow one shared trade side rather than separate flags.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);

            bindingSet.BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask);
            
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);
            
            bindingSet.BindText(ButtonsSubtitleTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

            // The info group is hidden when TabInfoMessage is null or empty, and the text view
            // inside it shows the message.
            bindingSet.BindVisibility(TabInfoMessageGroup, vm => vm.TabInfoMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindText(TabInfoMessageTextView, vm => vm.TabInfoMessage);
            
            // BindDataContext attaches MarketRangeViewModel to the range control, and its return
            // value is then the target of a visibility binding driven by IsMarketRangeVisible.
            bindingSet.BindVisibility(RangeControl.BindDataContext(bindingSet, vm => vm.MarketRangeViewModel), vm => vm.IsMarketRangeVisible);
        }

        /// <summary>
        /// The symbol header text comes from the broker-specific strings provider, resolved from
        /// the root resolver on every call, while the comment hint comes from the shared mobile
        /// strings.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            SymbolSelectorHeaderTextView.Text = Common.Domain.Application.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            CommentEditText.Hint = LocalizedStrings.MobileStrings.Comment;
        }

        /// <summary>
        /// Blocks the calling thread until the view model's Initialization completes, so every
        /// sub-view-model read below is already populated. The log lines before and after mark how
        /// long that wait lasted.
        /// </summary>
        public override BindMode Prebind(NewMarketOrderTabWrapperViewModel viewModel)
        {
            _logger.Info("Start to wait ViewModel initialization");
            viewModel.Initialization.Wait();
            _logger.Info("ViewModel initialization wait completed");

            // The base result is not used; this override always returns its own mode.
            base.Prebind(viewModel);
            
            // The adapter's item view creators are set here too, so they are in place before
            // ItemsSource and SelectedItem are assigned on this path.
            SetSymbolSelectorAdapterItemViewCreator();
            SymbolSelector.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
            SymbolSelector.SelectedItem = viewModel.SymbolSelectorViewModel.SelectedSymbol;
            
            SymbolTakeProfitControl.DataContext = viewModel.TakeProfitViewModel;
            SymbolStopLossControl.DataContext = viewModel.StopLossViewModel;
            SizeWithExpectedMarginControl.DataContext = viewModel.SizeWithExpectedMarginViewModel;

            CommentEditText.Text = viewModel.Comment;

            SellButton.Quote = viewModel.SymbolQuotesViewModel.Bid;
            SellButton.Enabled = viewModel.IsSellEnabled;
            // The converters are called directly with a null second argument to get the same
            // selected state the bindings would produce.
            SellButton.IsSelected = TradeSideSellToTrueBuyToFalseConverter.Instance.Convert(viewModel.TradeSide, null);
            BuyButton.Quote = viewModel.SymbolQuotesViewModel.Ask;
            BuyButton.IsSelected = TradeSideBuyToTrueSellToFalseConverter.Instance.Convert(viewModel.TradeSide, null);

            ButtonsSubtitleTextView.Text = viewModel.ChangeHighLowDescriptionViewModel.Value;
            
            // Here only a null message hides the group.
            TabInfoMessageGroup.Visibility = NullToGoneNotNullToVisibleConverter.Instance.Convert(viewModel.TabInfoMessage, null);
            TabInfoMessageTextView.Text = viewModel.TabInfoMessage;
            RangeControl.DataContext = viewModel.MarketRangeViewModel;

            return BindMode.Synchron;
        }

        private void SetSymbolSelectorAdapterItemViewCreator()
        {
            SymbolSelector.Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
        }

        /// <summary>
        /// Unlike the other lookups, this one calls the fragment's own FindViewById rather than
        /// View.FindViewById. Every property below repeats its lookup on each access.
        /// </summary>
        private ComboBox SymbolSelector => FindViewById<ComboBox>(Resource.Id.SymbolSelector);
        
        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.sellButton);
        
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.sizeWithExpectedMarginControl);
        
        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.buyButton);
        
        private SymbolTakeProfitControl SymbolTakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.takeProfitControl);
        
        private SymbolStopLossControl SymbolStopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.stopLossControl);
        
        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.CommentEditText);

        private TextView ButtonsSubtitleTextView => View.FindViewById<TextView>(Resource.Id.buttonSubtitleTextView);

        private Group TabInfoMessageGroup => View.FindViewById<Group>(Resource.Id.tabInfoMessageGroup);
        private TextView TabInfoMessageTextView => View.FindViewById<TextView>(Resource.Id.tabInfoMessageTextView);
        
        private MarketRangeControl RangeControl => View.FindViewById<MarketRangeControl>(Resource.Id.rangeControl);
        private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.SymbolSelectorHeaderTextView);
        /// <summary>
        /// Supplies the place-order container from this layout to the base class, which declares
        /// the member.
        /// </summary>
        protected override AndroidX.ConstraintLayout.Widget.ConstraintLayout PlaceOrderButton => View.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.placeOrderBtn);
        
        /// <summary>
        /// One logger is shared by all instances and is used only around the initialization wait.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NewMarketOrderTabView));
    }
}
