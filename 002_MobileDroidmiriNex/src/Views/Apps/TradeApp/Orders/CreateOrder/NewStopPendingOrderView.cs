/*
 * Builds the stop pending order tab, binding the views of its layout to a
 * NewStopPendingOrderTabWrapperViewModel and supplying localized texts. Every control property
 * looks its view up again on each access, so the properties only work after the layout has been
 * inflated into View. CreateBindings first lets the base class bind, then installs the symbol
 * combo box item views, and then binds the sub-controls, quotes, trade side and comment. The
 * symbol, entry price, expiry, protection and size controls each get their own child view model as
 * their data context.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Common.Domain.Application;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using MvvmCross.Binding;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Color = Android.Graphics.Color;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Converters;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public class NewStopPendingOrderView : NewOrderTabFragmentBase<NewStopPendingOrderTabWrapperViewModel>
    {
        /// <summary>
        /// The layout supplied to the base class; every resource id looked up below must exist in
        /// it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.layout_new_stop_pending_order;

		/// <summary>
		/// Expression-bodied, so each access calls FindViewById again instead of caching the
		/// result.
		/// </summary>
		private SymbolStopLossControl StopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.StopLossControl);
        private SymbolTakeProfitControl TakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.TakeProfitControl);
        private PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.PendingOrderExpiryControl);
        private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.EntryPriceControl);
        private ComboBox SymbolSelector => this.FindViewById<ComboBox>(Resource.Id.SymbolSelector);
        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.SellButton);
        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.BuyButton);
        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.CommentEditText);
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.SizeControl);

        private TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.ChangeHighLowTextView);
        private TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.BidAskTextView);        
        private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.SymbolSelectorHeaderTextView);

        /// <summary>
        /// Gives the base class the place-order container from this layout.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.PlaceOrderButton);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewStopPendingOrderTabWrapperViewModel>, NewStopPendingOrderTabWrapperViewModel> bindingSet)
        {
            // The base bindings are set up before the tab-specific ones are added.
            base.CreateBindings(view, bindingSet);
            // Runs before BindComboBox, so the item view creators are already on the adapter when
            // the bound symbol list fills it.
            SetSymbolSelectorAdapterItemViewCreator();

            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);

            // The entry price and expiry controls bind against their own child view models rather
            // than this tab's view model.
            bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);
            bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);

            bindingSet.BindDataContext(TakeProfitControl, vm=>vm.TakeProfitViewModel);
            bindingSet.BindDataContext(StopLossControl, vm=>vm.StopLossViewModel);

            // The sell button shows the bid, the buy button below the ask.
            bindingSet.BindProperty(SellButton, btn=>btn.Quote, vm=>vm.SymbolQuotesViewModel.Bid, MvxBindingMode.Default);
            // Only the sell button binds its enabled state here.
            bindingSet.BindProperty(SellButton, btn=>btn.Enabled, vm=>vm.IsSellEnabled, MvxBindingMode.Default);
            // Both buttons bind two-way to the same TradeSide through opposite converters. For a
            // TradeSide of Sell, the sell button is selected and the buy button is not. Selecting
            // either button writes its side back, and the other button then deselects.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide,
                TradeSideSellToTrueBuyToFalseConverter.Instance, MvxBindingMode.TwoWay);

            bindingSet.BindProperty(BuyButton, btn=>btn.Quote, vm=>vm.SymbolQuotesViewModel.Ask, MvxBindingMode.Default);
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide,
                TradeSideBuyToTrueSellToFalseConverter.Instance, MvxBindingMode.TwoWay);

            bindingSet.BindProperty(CommentEditText, v=>v.Text, vm=>vm.Comment, MvxBindingMode.Default);
            // Both description lines come from child view models and are bound one-way to plain
            // text views.
            bindingSet.BindText(BidAskTextView, vm=>vm.SymbolQuotesViewModel.BidAskDescription, MvxBindingMode.Default);
            bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value, MvxBindingMode.Default);
            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm=>vm.SizeWithExpectedMarginViewModel);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The header text is resolved through the broker-specific strings provider on each
            // call, so it can differ by broker, while the comment hint uses the shared mobile
            // strings.
            SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider >().Symbol;
            CommentEditText.Hint = MobileStrings.Comment;
        }

        private void SetSymbolSelectorAdapterItemViewCreator()
        {
            // Dropdown rows and the closed selection use the same factory, so both show a symbol
            // in the same layout.
            SymbolSelector.Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                //set the binding factory for the selected view that is shown even when the combo box is closed
                .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
        }
    }
}
