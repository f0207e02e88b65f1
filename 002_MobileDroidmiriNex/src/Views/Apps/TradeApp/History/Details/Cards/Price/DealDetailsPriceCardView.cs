/*
 * Fills the price card of the deal details screen from an IDealDetailsPriceCardViewModel.
 * CreateBindings shows opening, closing, spot and entry prices as text, ties three
 * ConstraintLayout groups to the view model's visibility flags, and sends taps on the entry price
 * value to a command. Localize writes fixed localized strings into the card and row titles. Every
 * child view is looked up by id on each access, so all ids must exist in the layout named by
 * LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Price
{
    /// <summary>
    /// The Register attribute gives the class a fixed Java name, so XML layouts and the Android
    /// runtime can refer to it by that name instead of a generated one.
    /// </summary>
    [Register("ctrader.DealDetailsPriceCardView")]
    public class DealDetailsPriceCardView: BindableView<DealDetailsPriceCardView, IDealDetailsPriceCardViewModel>
    {
            /// <summary>
            /// The optional attribute set lets code create the card directly; when the card is
            /// inflated from XML, Android passes the layout's attributes here.
            /// </summary>
            public DealDetailsPriceCardView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.DealDetailsPriceCardView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsPriceCardView, IDealDetailsPriceCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(OpeningPriceValueTextView, model => model.OpeningPrice);
            bindingSet.BindText(ClosingPriceValueTextView, model => model.ClosingPrice);
            bindingSet.BindText(SpotPriceValueTextView, model => model.SpotPrice);
            bindingSet.BindText(EntryPriceValueTextView, model => model.EntryPrice);

            // A ConstraintLayout Group applies its visibility to every view the layout lists in
            // it, so one flag shows or hides a whole row; opening price has no visibility flag
            // here.
            bindingSet.BindVisibility(SpotPriceGroup, model => model.IsSpotPriceVisible);
            bindingSet.BindVisibility(EntryPriceGroup, model => model.IsEntryPriceVisible);
            bindingSet.BindVisibility(ClosingPriceGroup, model => model.IsClosingPriceVisible);

            // Only the entry price value reacts to taps; its title and the other values have no
            // click binding.
            bindingSet.BindClick(EntryPriceValueTextView, model => model.EntryPriceClickCommand);
        }

        protected override void Localize()
        {
           base.Localize();

           CardTitleView.Text = MobileStrings.Price;
           OpeningPriceTitleTextView.Text = MobileStrings.OpeningPrice;
           ClosingPriceTitleTextView.Text = MobileStrings.ClosingPrice;
           SpotPriceTitleTextView.Text = MobileStrings.SpotPrice;
           EntryPriceTitleTextView.Text = MobileStrings.EntryPrice;
        }

        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the result, so these
        /// views must already be in the inflated layout when the bindings and Localize use them.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_CardTitleView);
        private TextView EntryPriceTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_EntryPriceTitleView);
        private TextView EntryPriceValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_EntryPriceValueView);
        private TextView OpeningPriceTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_OpeningPriceTitleView);
        private TextView OpeningPriceValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_OpeningPriceValueView);
        private TextView ClosingPriceTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_ClosingPriceTitleView);
        private TextView ClosingPriceValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_ClosingPriceValueView);
        private TextView SpotPriceTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_SpotPriceTitleView);
        private TextView SpotPriceValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsPriceView_SpotPriceValueView);
        private Group SpotPriceGroup => FindViewById<Group>(Resource.Id.DealDetailsPriceView_SpotPriceGroup);
        private Group EntryPriceGroup => FindViewById<Group>(Resource.Id.DealDetailsPriceView_EntryPriceGroup);
        private Group ClosingPriceGroup => FindViewById<Group>(Resource.Id.DealDetailsPriceView_ClosingPriceGroup);
    }
}
