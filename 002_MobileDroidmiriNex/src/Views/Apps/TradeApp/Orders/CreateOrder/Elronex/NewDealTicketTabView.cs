/*
 * Android tab view for a new deal ticket that binds a symbol selector, buy and sell quote buttons,
 * stop-loss and take-profit controls, a size/margin control, a comment field and a market-order
 * checkbox to its wrapper view model. Prebind blocks until the view model's Initialization
 * completes, primes the symbol combo box directly, and defers the remaining bindings until after
 * inflation. CreateBindings then wires every control, and Localize sets the labels. Each control
 * is looked up by id on every access rather than cached.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Common.Domain.Traders;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder.Elronex
{
    public class NewDealTicketTabView : NewMarketOrderTabViewBase<ElronexNewDealTicketTabViewModelWrapperViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NewDealTicketTabView");
        protected override int LayoutId => Resource.Layout.new_deal_ticket_tab_view;

        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Low;

        private CheckBox MarketOrderCheckBox => FindViewById<CheckBox>(Resource.Id.market_order_checkbox);

        /// <summary>
        /// Like the accessors around it, this runs a fresh id lookup on each use, so it returns
        /// whatever the current View holds.
        /// </summary>
        private TextView TabInfoMessageTextView => View.FindViewById<TextView>(Resource.Id.tab_info_message_textview);

        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.comment_edittext);
        private SymbolStopLossControl StopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.stop_loss_control);
        private SymbolTakeProfitControl TakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.take_profit_control);
        private Group TabInfoMessage => View.FindViewById<Group>(Resource.Id.tab_info_message);
        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.buy_button);
        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.sell_button);
        private ComboBox SymbolSelector => FindViewById<ComboBox>(Resource.Id.symbol_selector);
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.size_with_expected_margin_control);

        private TextView ButtonsSubtitleTextView => View.FindViewById<TextView>(Resource.Id.buttons_subtitle_textview);
        private TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.bid_ask_textview);

        private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.symbol_selector_header_textview);

        /// <summary>
        /// The order matters here: the wait comes first so that Symbols and SelectedSymbol are
        /// populated before they are pushed into the combo box, and the item view creators are set
        /// before ItemsSource so that items render through SymbolSelectorItemView.
        /// </summary>
        public override BindMode Prebind(ElronexNewDealTicketTabViewModelWrapperViewModel viewModel)
        {
            _logger.Info("Start to wait ViewModel initialization");
            // Blocks the calling thread until the view model's Initialization finishes.
            viewModel.Initialization.Wait();
            _logger.Info("ViewModel initialization wait completed");
            base.Prebind(viewModel);
            SetSymbolSelectorAdapterItemViewCreator();

            SymbolSelector.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
            SymbolSelector.SelectedItem = viewModel.SymbolSelectorViewModel.SelectedSymbol;

            // Tells the base class to create the remaining bindings only after the layout has been
            // inflated.
            return BindMode.OnPostInflate;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexNewDealTicketTabViewModelWrapperViewModel>, ElronexNewDealTicketTabViewModelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Reapplies the item view creators before BindComboBox takes over the items and
            // selection that Prebind assigned directly.
            SetSymbolSelectorAdapterItemViewCreator();
            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
            bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);
            bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);
            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);
            bindingSet.BindProperty(CommentEditText,
                v => v.Text,
                vm => vm.Comment);

            // The sell button shows the VWAP bid and the buy button the VWAP ask. Only the sell
            // button has its Enabled state bound.
            bindingSet.BindProperty(SellButton, btn => btn.Quote, vm => vm.VwapBidViewModel.Value);
            bindingSet.BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled);
            // Both buttons' selection comes from the single TradeSide value through opposite
            // converters. A Sell side selects only this button, and a Buy side selects only the
            // buy button.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);

            bindingSet.BindProperty(BuyButton, btn => btn.Quote, vm => vm.VwapAskViewModel.Value);
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);

            bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);
            bindingSet.BindText(ButtonsSubtitleTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

            // Hides the message group when TabInfoMessage is null or empty and shows it otherwise;
            // the same string supplies the text on the next line.
            bindingSet.BindVisibility(TabInfoMessage, vm => vm.TabInfoMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindText(TabInfoMessageTextView, vm => vm.TabInfoMessage);

            bindingSet.BindChecked(MarketOrderCheckBox, model => model.IsMarketOrder);
        }

        /// <summary>
        /// Uses the same factory for both the dropdown rows and the collapsed selected-item view,
        /// so both look alike. The second setter is chained on the result of the first.
        /// </summary>
        private void SetSymbolSelectorAdapterItemViewCreator()
        {
            SymbolSelector.Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
        }

        /// <summary>
        /// Base localization runs first. The symbol header comes from a broker-specific provider,
        /// resolved from RootResolver on each call, while the comment hint and checkbox text come
        /// from MobileStrings.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            SymbolSelectorHeaderTextView.Text = brokerSpecificStringsProvider.Symbol;
            CommentEditText.Hint = Mobile.LocalizedStrings.MobileStrings.Comment;
            MarketOrderCheckBox.Text = Mobile.LocalizedStrings.MobileStrings.MarketOrder;
        }

        /// <summary>
        /// Supplies the base class with the place-order control, which is a ConstraintLayout with
        /// the trade_button id.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.trade_button);
    }
}
