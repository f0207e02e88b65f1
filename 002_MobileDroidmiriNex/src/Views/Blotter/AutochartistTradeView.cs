/*
 * Shows one trade button for a blotter trade row, plus a size control, and binds both to an
 * IBlotterTradeViewModel. The layout holds a buy button and a sell button. Each one sends single
 * taps and double taps to the commands for its side, follows the view model's tap trade mode and
 * shows a live quote. Only the button whose side matches the view model's TradeSide stays visible,
 * and the other one is collapsed.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    [Register("ctrader.AutochartistTradeView")]
    public class AutochartistTradeView : BindableConstraintView<AutochartistTradeView, IBlotterTradeViewModel>
    {
        public AutochartistTradeView(Context context) : base(context, null)
        {
        }

        public AutochartistTradeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }
        
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        protected override int LayoutId => Resource.Layout.autochartist_trade_view;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<AutochartistTradeView, IBlotterTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The size control takes the nested SizeViewModel as its whole data context, rather
            // than binding single properties.
            bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModel);

            // The converter compares vm.TradeSide with the parameter TradeSide.Sell. For a sell
            // trade this button is visible; otherwise it is gone and takes no layout space. The
            // sell button quotes the Bid.
            bindingSet.BindSingleClickAndEnability(SellButton, vm => vm.SellSingleTapCommand).BindDoubleClick(SellButton, vm => vm.SellDoubleTapCommand)
                .BindProperty(SellButton, v => v.TapTradeMode, vm => vm.TapTradeMode, MvxBindingMode.Default)
                
                .BindProperty(SellButton, btn => btn.Quote, vm => vm.QuotesViewModel.Bid, MvxBindingMode.Default)
                .BindVisibility(SellButton, vm => vm.TradeSide, EqualToVisibleNotEqualToGoneConverter.Instance, TradeSide.Sell);

            bindingSet.BindSingleClickAndEnability(BuyButton, vm => vm.BuySingleTapCommand).BindDoubleClick(BuyButton, vm => vm.BuyDoubleTapCommand)
                .BindProperty(BuyButton, v => v.TapTradeMode, vm => vm.TapTradeMode, MvxBindingMode.Default)
                .BindProperty(BuyButton, btn => btn.Quote, vm => vm.QuotesViewModel.Ask, MvxBindingMode.Default)
                .BindVisibility(BuyButton, vm => vm.TradeSide, EqualToVisibleNotEqualToGoneConverter.Instance, TradeSide.Buy);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();
            // Each button's side is set here as styling rather than bound, so it stays fixed
            // whatever the view model reports.
            BuyButton.TradeSide = TradeSide.Buy;
            SellButton.TradeSide = TradeSide.Sell;
        }

        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(2131230892);

        private TradeButtonWithoutTrendDirection BuyButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.AutochartistTradeViewFragmentViewBuyButton);

        private TradeButtonWithoutTrendDirection SellButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.AutochartistTradeViewFragmentViewSellButton);
    }
}
