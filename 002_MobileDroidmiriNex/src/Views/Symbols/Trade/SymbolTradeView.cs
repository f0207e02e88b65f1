/*
 * Renders a symbol's trade panel from an ISymbolTradeWithInfoViewModel, using the
 * symbol_trade_view layout. Prebind hands the child views their sub-view-models right away.
 * CreateBindings then keeps those data contexts, visibilities, click commands and text colours
 * tied to the view model. ShowMarketOrder switches between the market-order header and buttons and
 * the pending-order view. ShowAdvanced switches between the advanced link group and the row of
 * order-type buttons, and Localize fills in the fixed labels.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("mirinex.SymbolTradeView")]
    public class SymbolTradeView : BindableConstraintView<SymbolTradeView, ISymbolTradeWithInfoViewModel>
    {
        [UsedImplicitly]
        public SymbolTradeView(Context context) : base(context, null)
        {
        }

        public SymbolTradeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.symbol_trade_view;

        /// <summary>
        /// Sets the header and buttons-container data contexts straight from the current view
        /// model, so the children have content before the fluent bindings below exist. The
        /// WithChildren result is handed back to the base class.
        /// </summary>
        public override BindMode Prebind(ISymbolTradeWithInfoViewModel viewModel)
        {
            base.Prebind(viewModel);
            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            SymbolTradeButtonsContainer.DataContext = viewModel.TradeViewModel;
            return BindMode.WithChildren;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeView, ISymbolTradeWithInfoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // These bindings set the same data contexts again, so that later view-model changes
            // also reach the children.
            bindingSet.BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel);
            bindingSet.BindVisibility(SymbolTradeHeaderView, vm => vm.ShowMarketOrder);
            bindingSet.BindDataContext(SymbolTradeButtonsContainer, vm => vm.TradeViewModel);
            bindingSet.BindVisibility(SymbolTradeButtonsContainer, vm => vm.ShowMarketOrder);
            // The pending-order view gets the whole view model, not a sub-model. Its visibility
            // goes through the inverse converter, so only one side shows at a time. When
            // ShowMarketOrder is true the header and buttons container are visible and the pending
            // view is gone; when it is false the reverse holds.
            bindingSet.BindDataContext(SymbolTradePendingOrderView, vm => vm);
            bindingSet.BindVisibility(SymbolTradePendingOrderView, vm => vm.ShowMarketOrder, FalseToVisibleTrueToGoneConverter.Instance);
            // ShowAdvanced works the same way: when true, AdvancedGroup is shown and ButtonsGroup
            // is gone, and when false the reverse holds.
            bindingSet.BindVisibility(AdvancedGroup, vm => vm.ShowAdvanced);
            bindingSet.BindClickAndEnability(AdvancedTextClickableArea, vm => vm.NavigateToNewOrderScreenCommand);
            bindingSet.BindVisibility(ButtonsGroup, vm => vm.ShowAdvanced, FalseToVisibleTrueToGoneConverter.Instance);
            // Each order-type label is wired three ways: click and enabled state come from its
            // command, a long press goes to a separate command, and the text colour comes from a
            // selection flag through SymbolTradeButtonColorConverter. Market has no flag of its
            // own and uses ShowMarketOrder as its selection state.
            bindingSet.BindClickAndEnability(MarketTextView, vm => vm.MarketOrderCommand);
            bindingSet.BindLongClick(MarketTextView, vm => vm.MarketOrderLongTapCommand);
            bindingSet.BindTextColor(MarketTextView, vm => vm.ShowMarketOrder, SymbolTradeButtonColorConverter.Instance);
            bindingSet.BindClickAndEnability(LimitTextView, vm => vm.LimitOrderCommand);
            bindingSet.BindLongClick(LimitTextView, vm => vm.LimitOrderLongTapCommand);
            bindingSet.BindTextColor(LimitTextView, vm => vm.LimitOrderSelected, SymbolTradeButtonColorConverter.Instance);
            bindingSet.BindClickAndEnability(StopTextView, vm => vm.StopOrderCommand);
            bindingSet.BindLongClick(StopTextView, vm => vm.StopOrderLongTapCommand);
            bindingSet.BindTextColor(StopTextView, vm => vm.StopOrderSelected, SymbolTradeButtonColorConverter.Instance);
            bindingSet.BindClickAndEnability(StopLimitTextView, vm => vm.StopLimitOrderCommand);
            bindingSet.BindLongClick(StopLimitTextView, vm => vm.StopLimitOrderLongTapCommand);
            bindingSet.BindTextColor(StopLimitTextView, vm => vm.StopLimitOrderSelected, SymbolTradeButtonColorConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();
            AdvancedTextView.Text = LocalizedStrings.MobileStrings.Advanced;
            MarketTextView.Text = LocalizedStrings.MobileStrings.Market;
            LimitTextView.Text = LocalizedStrings.MobileStrings.Limit;
            StopTextView.Text = LocalizedStrings.MobileStrings.Stop;
            StopLimitTextView.Text = LocalizedStrings.MobileStrings.StopLimit;
        }

        /// <summary>
        /// Each accessor calls FindViewById on every read and caches nothing. The ids must exist in
        /// symbol_trade_view, or the lookup returns null.
        /// </summary>
        private SymbolTradeButtonsContainer SymbolTradeButtonsContainer => FindViewById<SymbolTradeButtonsContainer>(Resource.Id.SymbolTradeButtonsContainer);
        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.SymbolTradeHeaderView);
        private SymbolTradePendingOrderView SymbolTradePendingOrderView => FindViewById<SymbolTradePendingOrderView>(Resource.Id.SymbolTradePendingOrderView);
        private TextView AdvancedTextView => FindViewById<TextView>(Resource.Id.AdvancedTextView);
        private View AdvancedTextClickableArea => FindViewById<View>(Resource.Id.AdvancedTextClickableArea);
        private TextView MarketTextView => FindViewById<TextView>(Resource.Id.MarketTextView);
        private TextView LimitTextView => FindViewById<TextView>(Resource.Id.LimitTextView);
        private TextView StopTextView => FindViewById<TextView>(Resource.Id.StopTextView);
        private TextView StopLimitTextView => FindViewById<TextView>(Resource.Id.StopLimitTextView);
        private Group AdvancedGroup => FindViewById<Group>(Resource.Id.AdvancedGroup);
        private Group ButtonsGroup => FindViewById<Group>(Resource.Id.ButtonsGroup);
    }
}
