/*
 * A card view that shows a single main news item from its view model, along with a title, a
 * loading label and a more-events button. The news item view gets its own data context, while the
 * button and the tappable layout send clicks to two commands. The labels are filled once from
 * localized strings in Localize, not through bindings.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Registering under this Java name lets layouts and the Android runtime refer to the card by
    /// that name.
    /// </summary>
    [Register("ctrader.SymbolInfoNewsCardView")]
    public class SymbolInfoNewsCardView : BindableView<SymbolInfoNewsCardView, ISymbolOverviewNewsCardViewModel>
    {
        public SymbolInfoNewsCardView(Context context) : base(context, null) { }
        public SymbolInfoNewsCardView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override int LayoutId => Resource.Layout.symbol_overview_news_card_view;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoNewsCardView, ISymbolOverviewNewsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The news view's data context becomes MainNewsInfoViewModel, so its own bindings
            // resolve against that item instead of the card's view model. The button is bound for
            // both click and enablement, so it is disabled whenever MoreEventsCommand cannot
            // execute. The whole clickable layout opens details through ShowDetailsCommand.
            bindingSet.BindDataContext(NewsInfoView, vm => vm.MainNewsInfoViewModel)
                .BindClickAndEnability(SeeMoreButton, vm => vm.MoreEventsCommand)
                .BindClick(ClickableConstraintLayout, vm => vm.ShowDetailsCommand);
        }

        protected override void Localize()
        {
            base.Localize();
            // All three labels are static localized text, so their values do not change when the
            // view model changes.
            CardTitleTextView.Text = MobileStrings.EconomicCalendar;
            SeeMoreButton.Text = MobileStrings.MoreEvents;
            LoadingTextView.Text = MobileStrings.Loading;
        }

        #region AndroidViews

        /// <summary>
        /// Each getter calls FindViewById on every access; none of them caches the view.
        /// </summary>
        NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.newsInfoView);
        TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.cardTitleTextView);
        Button SeeMoreButton => FindViewById<Button>(Resource.Id.seeMoreButton);
        TextView LoadingTextView => FindViewById<TextView>(Resource.Id.loadingTextView);
        ConstraintLayout ClickableConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.clickableConstraintLayout);

        #endregion
    }
}
