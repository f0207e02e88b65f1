using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    /// <summary>
    /// One economic event on its own screen: its name and full name, time, country flag with currency, and its
    /// description in full; its button lists the symbols of the event's currency.
    /// </summary>
    public class NewsDetailsView : BaseFullScreenFragment<NewsDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.news_details_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewsDetailsViewModel>, NewsDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            NewsInfoView.ShowFullDescription = true;
            bindingSet
                .BindDataContext(NewsInfoView, vm => vm.NewsInfoViewModel)
                .BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            TitleTextView.Text = MobileStrings.EconomicCalendar;
            ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);
        private Button ViewAffectedSymbolsButton => FindViewById<Button>(Resource.Id.viewAffectedSymbolsButton);
        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.news_details_info_view);
    }
}
