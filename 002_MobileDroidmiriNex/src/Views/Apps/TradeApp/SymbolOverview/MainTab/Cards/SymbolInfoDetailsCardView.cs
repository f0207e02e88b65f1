/*
 * Shows a symbol details card with three parts: a recycler of property blocks, the symbol
 * description, and an inverted-rate panel with bid and ask values that can be hidden.
 * CreateBindings sets the row holder creator and binds the items source. It also binds the panel's
 * visibility and the bid and ask texts, each coloured by its trend direction. Localize fills in
 * the fixed titles. Child views are looked up by id on every access and are never cached.
 */
using Android.Content;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [global::Android.Runtime.Register("mirinex.SymbolInfoDetailsCardView")]
    public class SymbolInfoDetailsCardView : BindableView<SymbolInfoDetailsCardView, ISymbolOverviewDetailsCardViewModel>
    {
        public SymbolInfoDetailsCardView(Context context) : base(context)
        {
        }

        public SymbolInfoDetailsCardView(Context context, global::Android.Util.IAttributeSet? attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.v_symbol_info_details_card_layout;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoDetailsCardView, ISymbolOverviewDetailsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Every row built from PropertiesBlock uses SymbolInfoPropertyItemViewHolder.
            SymbolInfoPropertyBlocksRecyclerView.SetViewHolderCreator((itemView, context) => new SymbolInfoPropertyItemViewHolder(itemView, context));

            bindingSet.BindItemsSource(SymbolInfoPropertyBlocksRecyclerView, model => model.PropertiesBlock)
                      .BindVisibility(InvertedRateView, vm => vm.IsInvertedRateVisible)
                      .BindText(BidTextView, vm => vm.InvertedRate.Bid.Value)
                      .BindTextColorResourceId(BidTextView, vm => vm.InvertedRate.BidTrendDirection.Value, TrendDirectionToColorConverter.Instance)
                      .BindText(AskTextView, vm => vm.InvertedRate.Ask.Value)
                      .BindText(SymbolNameTextView, vm => vm.SymbolDescription)
                      .BindTextColorResourceId(AskTextView, vm => vm.InvertedRate.AskTrendDirection.Value, TrendDirectionToColorConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();

            // The null-forgiving operators assume the inflated layout contains these ids. If an id
            // is missing, this line throws.
            InvertedRateTitleTextView!.Text = LocalizedStrings.MobileStrings.SymbolQuickInfo_InvertedRate;
            InvertedBidTitleTextView!.Text = LocalizedStrings.MobileStrings.Bid;
            InvertedAskTitleTextView!.Text = LocalizedStrings.MobileStrings.Ask;
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every read, so each use repeats the
        /// lookup.
        /// </summary>
        private global::Android.Widget.TextView? InvertedRateTitleTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.invertedRateNameTextView);
        private global::Android.Widget.TextView? InvertedBidTitleTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.invertedBidNameTextView);
        private global::Android.Widget.TextView? InvertedAskTitleTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.invertedAskNameTextView);

        private ConstraintLayout? InvertedRateView => FindViewById<ConstraintLayout>(Resource.Id.invertedRateView);

        private global::Android.Widget.TextView? AskTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.invertedAskValueTextView);

        private global::Android.Widget.TextView? BidTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.invertedBidValueTextView);

        private DecoratedRecyclerView? SymbolInfoPropertyBlocksRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbolInfoPropertyBlocksRecyclerView);

        private global::Android.Widget.TextView? SymbolNameTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.d_symbol_name);
    }
}
