/*
 * Shows a pending-order panel for one symbol and binds it to an ISymbolTradeWithInfoViewModel. The
 * header binds name, daily change in pips and percent, bid, ask, low, spread and high, and the
 * order area binds the sell and buy buttons, the size control and the place-order button.
 * TradeSide drives three things at once: the selected state of both side buttons and, through
 * PlaceOrderButtonColor, the background of the place-order button. Child views are looked up by id
 * on each property access rather than cached. Localize fills the fixed bid and ask labels.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.LocalizedStrings;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("mirinex.SymbolTradePendingOrderView")]
    public class SymbolTradePendingOrderView : BindableConstraintView<SymbolTradePendingOrderView, ISymbolTradeWithInfoViewModel>
    {
        /// <summary>
        /// Passed as the converter parameter to StringFormatConverter for the low, spread and high
        /// labels, so each value is shown behind its one-letter prefix.
        /// </summary>
        private const string HighFormat = "H:{0}";
        private const string LowFormat = "L:{0}";
        private const string SpreadFormat = "S:{0}";
        /// <summary>
        /// Backing field read by CreateStateListDrawable for the enabled, unpressed state; it only
        /// changes through the PlaceOrderButtonColor setter.
        /// </summary>
        private Color _placeOrderButtonColor;

        /// <summary>
        /// Used when the view is built in code, so no XML attribute set is passed to the base.
        /// </summary>
        [UsedImplicitly]
        public SymbolTradePendingOrderView(Context context)
        : base(context, null)
        { }

        public SymbolTradePendingOrderView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        { }

        /// <summary>
        /// Layout resource the base view inflates; every id looked up below must exist in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.symbol_trade_pending_order;

        [UsedImplicitly]
        public Color PlaceOrderButtonColor
        {
            get => _placeOrderButtonColor;
            [UsedImplicitly]
            set
            {
                _placeOrderButtonColor = value;
                // Each assignment builds a new drawable and replaces the whole background, so a
                // color change takes effect immediately.
                PlaceOrderButton.Background = CreateStateListDrawable();
            }
        }

        /// <summary>
        /// StateListDrawable uses the first entry whose state set matches, so insertion order
        /// decides priority.
        /// </summary>
        private Drawable CreateStateListDrawable()
        {
            var drawable = new StateListDrawable();
            // A negative attribute id means "not enabled", so a disabled button stays grey even
            // while pressed.
            drawable.AddState(new[] { -Android.Resource.Attribute.StateEnabled }, new ColorDrawable(Resource.Color.di_grey_outline.ColorFromResourceId()));
            drawable.AddState(new[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Resource.Color.pressedColor.ColorFromResourceId()));
            // The empty state set matches every state, so it has to be added last or it would hide
            // the disabled and pressed entries.
            drawable.AddState(new int[] { }, new ColorDrawable(_placeOrderButtonColor));
            return drawable;
        }

        /// <summary>
        /// Chains every binding on the shared binding set after the base bindings have been added.
        /// </summary>
        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolTradePendingOrderView, ISymbolTradeWithInfoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Sell and buy both bind TwoWay to the same TradeSide with mirrored converters:
            // selecting sell makes the sell converter true and the buy converter false, so only
            // one button shows as selected. The place-order label and button both follow
            // PlaceOrderCommand's executability because they are separate views. The last binding
            // converts TradeSide to a color and calls the PlaceOrderButtonColor setter, which
            // rebuilds the button background.
            bindingSet.BindText(SymbolNameTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Name)
                .BindText(PriceDeviationInPipsTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.PriceDeviationInPips, DailyChangePipsConverter.Instance)
                .BindTextColorResourceId(PriceDeviationInPipsTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.SymbolPriceDeviationInPips, DailyChangeToColorConverter.Instance)
                .BindText(PriceDeviationInPercentageTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.PriceDeviationInPercentage, DailyChangePercentInParenthesisConverter.Instance)
                .BindTextColorResourceId(PriceDeviationInPercentageTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.SymbolPriceDeviationInPercentage, DailyChangeToColorConverter.Instance)
                .BindText(BidValueTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Bid, NullableQuoteToStringConverter.Instance)
                .BindText(AskValueTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Ask, NullableQuoteToStringConverter.Instance)
                .BindText(LowTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Low, StringFormatConverter.Instance, LowFormat)
                .BindText(SpreadTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Spread, StringFormatConverter.Instance, SpreadFormat)
                .BindText(HighTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.High, StringFormatConverter.Instance, HighFormat)
                .BindIsSelected(SellButton, vm => vm.PendingOrderViewModel.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, MvxBindingMode.TwoWay)
                .BindEnability(SellButton, vm => vm.PendingOrderViewModel.IsSellEnabled)
                .BindDataContext(SizeControl, vm => vm.PendingOrderViewModel.SizeViewModel)
                .BindIsSelected(BuyButton, vm => vm.PendingOrderViewModel.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, MvxBindingMode.TwoWay)
                .BindText(PlaceOrderTextView, vm => vm.PendingOrderViewModel.CreateOrderButtonTitle)
                .BindEnabilityFromCommandExecutability(PlaceOrderTextView, vm => vm.PendingOrderViewModel.PlaceOrderCommand)
                .BindClickAndEnability(PlaceOrderButton, vm => vm.PendingOrderViewModel.PlaceOrderCommand)
                .BindProperty(this, v => v.PlaceOrderButtonColor, vm => vm.PendingOrderViewModel.TradeSide, TradeSideToColorConverter.Instance);
        }

        /// <summary>
        /// Runs the base localization first, then sets the labels that have no binding.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            // The separator is appended here, so the localized string holds only the word.
            BidTextLabelView.Text = MobileStrings.Bid + ": ";
            AskLabelTextView.Text = MobileStrings.Ask + ": ";
        }

        /// <summary>
        /// Every call to these properties runs FindViewById, and each returns whatever view
        /// currently has that id in the inflated layout.
        /// </summary>
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.tv_symbol_name);

        private TextView PriceDeviationInPipsTextView => FindViewById<TextView>(Resource.Id.tv_daily_change_label_pip);

        private TextView PriceDeviationInPercentageTextView => FindViewById<TextView>(Resource.Id.tv_daily_change_label_percentage);

        private TextView BidTextLabelView => FindViewById<TextView>(Resource.Id.tv_bid_label);

        private TextView BidValueTextView => FindViewById<TextView>(Resource.Id.tv_bid_value);

        private TextView AskLabelTextView => FindViewById<TextView>(Resource.Id.tv_ask_label);

        private TextView AskValueTextView => FindViewById<TextView>(Resource.Id.tv_ask_value);

        private SellSelectableButton SellButton => FindViewById<SellSelectableButton>(Resource.Id.v_symbol_trade_top_bar_sell_button);

        private NewSizeControl SizeControl => FindViewById<NewSizeControl>(Resource.Id.v_size_control);

        private BuySelectableButton BuyButton => FindViewById<BuySelectableButton>(Resource.Id.v_symbol_trade_top_bar_buy_button);

        private TextView LowTextView => FindViewById<TextView>(Resource.Id.tv_low);

        private TextView SpreadTextView => FindViewById<TextView>(Resource.Id.tv_spread);

        private TextView HighTextView => FindViewById<TextView>(Resource.Id.tv_high);

        /// <summary>
        /// The place-order button is a ConstraintLayout that holds its own text view, so clicks and
        /// enabled state are bound here and the label is bound separately.
        /// </summary>
        private ConstraintLayout PlaceOrderButton => FindViewById<ConstraintLayout>(Resource.Id.btn_place_order);
        private TextView PlaceOrderTextView => FindViewById<TextView>(Resource.Id.tv_place_order);
    }
}
