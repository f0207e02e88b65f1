/*
 * Shows an economic calendar event card in the blotter and supports a quick preview through
 * IViewHolderWithPreview. The constructor configures the embedded NewsInfoView to show the
 * full-name description while hiding its own time, name and flag/currency. Those values are bound
 * to this card's separate views instead. CreateBindings routes the title through UpdatePreview, so
 * both bound updates and previews set it the same way, and binds the remaining fields and two
 * commands.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class EconomicCalendarItemViewHolder : BaseRecyclerViewHolder<IEconomicCalendarItemViewModel>, IViewHolderWithPreview
    {
        public EconomicCalendarItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
            // These display flags are set once, before any data context is bound, and nothing
            // below changes them.
            NewsInfoView.ShowDescription = true;
            NewsInfoView.ShowFullDescription = false;
            NewsInfoView.ShowFullName = true;
            NewsInfoView.ShowTime = false;
            NewsInfoView.ShowName = false;
            NewsInfoView.ShowFlagAndCurrency = false;
        }

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);          
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private Button ViewAffectedSymbolsButton => FindViewById<Button>(Resource.Id.viewAffectedSymbolsButton);
        private TextView CurrencyTextView => FindViewById<TextView>(Resource.Id.currencyTextView);
        private ImageView CountryImageView => FindViewById<ImageView>(Resource.Id.countryImageView);
        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.newsInfoView);

        /// <summary>
        /// The cast is unchecked, so callers must pass an IEconomicCalendarItemViewModel. Any other
        /// type throws InvalidCastException, and null fails when Title is read.
        /// </summary>
        public void UpdatePreview(object viewModelObject)
        {
            var viewModel = (IEconomicCalendarItemViewModel)viewModelObject;

            TitleTextView.Text = viewModel.Title;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IEconomicCalendarItemViewModel>, IEconomicCalendarItemViewModel> bindingSet)
        {
            // After the base bindings, the affected-symbols button's click and enabled state
            // follow ShowAffectedSymbolsCommand, and the whole item view's follow
            // ShowDetailsCommand. The flag image comes from CountryCode via
            // CountryCodeToFlagImageIdConverter.
            base.CreateBindings(view, bindingSet);

            // The title is the preview's: UpdatePreview fills it whenever the card gets its event (none while it is unbound).
            bindingSet
                .BindOneWay(TitleTextView, (view, title) =>
                {
                    // The bound title argument is unused; the text is re-read from DataContext
                    // instead.
                    if (DataContext != null)
                    {
                        UpdatePreview(DataContext);
                    }
                }, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindDataContext(NewsInfoView, vm => vm.NewsInfoViewModel)
                .BindText(CurrencyTextView, vm => vm.Currency)
                .BindImageResourceFromId(CountryImageView, vm => vm.CountryCode, CountryCodeToFlagImageIdConverter.Instance)
                .BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand)
                .BindClickAndEnability(view, vm => vm.ShowDetailsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
        }
    }
}
