/*
 * Shows the stop-limit pending order tab as an Android fragment and ties each widget in its layout
 * to a part of the tab's wrapper view model. CreateBindings runs the base bindings first, then
 * sets up the symbol combo box adapter, and only then binds the symbol list and the other
 * controls. Localize fills in label text from localized and broker-specific strings. Every control
 * property calls FindViewById each time it is read, so nothing is cached, and the properties work
 * only once the layout has been inflated.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Common.Domain;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public class NewStopLimitPendingOrderView : NewOrderTabFragmentBase<NewStopLimitPendingOrderTabWrapperViewModel>
    {
        /// <summary>
        /// Every resource id used by the lookup properties below has to exist in this layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.new_stop_limit_pending_order_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewStopLimitPendingOrderTabWrapperViewModel>, NewStopLimitPendingOrderTabWrapperViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The item view creators are set before the symbol list is bound, so both the dropdown
            // rows and the selected item are built by SymbolSelectorItemView.
            SetSymbolSelectorAdapterItemViewCreator();

            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
            // Each composite control gets its own view model as data context, so its inner
            // bindings resolve against that view model and not against the wrapper.
            bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);
            bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);
            bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);
            bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);

            // The sell button shows the bid, the price a sell fills at.
            bindingSet.BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid);
            // Enabled is bound for the sell button only in this view.
            bindingSet.BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled);
            // The two converters mirror each other: when TradeSide is Sell, the sell button is
            // selected and the buy button is not, and the reverse holds for Buy.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);
            // The buy button shows the ask, the price a buy fills at.
            bindingSet.BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask);
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);
            bindingSet.BindProperty(CommentEditText, v => v.Text, vm => vm.Comment);
            bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);
            bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);

            // Unlike the other bindings, this one goes through Content. The "LimitRange" key must
            // match the error name the view model writes into Errors, or no validation message
            // appears.
            bindingSet.BindWithValidation(
                LimitRangeNumericControl,
                vm => vm.Content.LimitRange,
                vm => vm.Content.Errors["LimitRange"]);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The header and the pips label come from the broker-specific strings provider,
            // resolved from the root container on each call. The other labels come from
            // MobileStrings.
            SymbolSelectorHeaderTextView.Text = Common.Domain.Application.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            CommentEditText.Hint = MobileStrings.Comment;
            LimitRangeTitleTextView.Text = MobileStrings.LimitRange;
            LimitRangePipsTextView.Text = Common.Domain.Application.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }

        /// <summary>
        /// The adapter calls are chained, and the same factory builds both the dropdown rows and
        /// the item shown when the box is closed.
        /// </summary>
        void SetSymbolSelectorAdapterItemViewCreator()
        {
            SymbolSelector.Adapter
                .SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
        }

        IncrementableNumericControl LimitRangeNumericControl => View.FindViewById<IncrementableNumericControl>(Resource.Id.limit_range_numeric_control);

        SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.symbol_size_with_expected_margin_control);

        DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.comment_symbol_selector_edit_text);

        BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.place_buy_order_button);

        SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.place_sell_order_button);

        SymbolStopLossControl StopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.stop_loss_symbol_selector);

        SymbolTakeProfitControl TakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.take_profit_symbol_selector);

        PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.expiry_symbol_selector);

        EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.entry_price_symbol_selector_indicator_with_trailing);

        /// <summary>
        /// Unlike the other lookups, this one calls FindViewById directly and not through View.
        /// </summary>
        ComboBox SymbolSelector => FindViewById<ComboBox>(Resource.Id.comboBoxSymbols);

        TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.change_high_low_textview);

        /// <summary>
        /// Despite its id, this text view shows the whole bid/ask description.
        /// </summary>
        TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.sellAskTextView);

        TextView LimitRangePipsTextView => View.FindViewById<TextView>(Resource.Id.limit_range_pips_text_view);

        TextView LimitRangeTitleTextView => View.FindViewById<TextView>(Resource.Id.limit_range_title_text_view);

        TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.symbol_selector_header_text_view);

        /// <summary>
        /// Supplies the base class's PlaceOrderButton with the pending-order button from this
        /// layout.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.place_pending_order_button);
    }
}
