/*
 * A market-sentiment card that gives its two-sided percentage control the sell share on the left
 * and the buy share on the right. The title is set from a localized string, and no other labels
 * are filled here.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// This Java registration name is how the layout system refers to the card.
    /// </summary>
    [Android.Runtime.Register("ctrader.SymbolInfoSentimentsCardView")]
    public class SymbolInfoSentimentsCardView : BindableView<SymbolInfoSentimentsCardView, ISymbolOverviewSentimentsCardViewModel>
    {
        public SymbolInfoSentimentsCardView(Context context) : base(context, null) { }
        public SymbolInfoSentimentsCardView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override int LayoutId => Resource.Layout.symbol_overview_sentiments_card_view;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoSentimentsCardView, ISymbolOverviewSentimentsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The control is found once here and kept only in a local variable, because nothing
            // outside the bindings uses it.
            TwoSidePercentageControl twoSidePercentageControl = FindViewById<TwoSidePercentageControl>(Resource.Id.symbolInfoProgressBar);
            // Left and right are fixed to sell and buy. With SellPercentage 30 and BuyPercentage
            // 70, for example, the left side receives 30 and the right side 70.
            bindingSet
                .BindProperty(twoSidePercentageControl, control => control.LeftPercentage, vm => vm.SellPercentage)
                .BindProperty(twoSidePercentageControl, control => control.RightPercentage, vm => vm.BuyPercentage);
        }

        protected override void Localize()
        {
            base.Localize();
            // The title view is looked up inline because it is used only for this one assignment.
            FindViewById<TextView>(Resource.Id.cardTitleTextView).Text = MobileStrings.Chart_MarketSentiment;
        }

    }
}
