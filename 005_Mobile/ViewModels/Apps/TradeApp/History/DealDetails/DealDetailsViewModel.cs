/*
 * Shows one deal's detail cards once a task supplies them. The constructor starts loading without
 * waiting, so the screen first binds to an empty card set with IsLoading true. When the task ends,
 * the set is swapped in, every property is announced as changed and loading is cleared. A card the
 * set leaves null stays null for the view.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Symbol;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Time;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    /// <summary>
    /// One closed deal on its own screen as a stack of cards; loading until the cards arrive.
    /// The total and closing deal cards are null when the deal has none.
    /// </summary>
    public sealed class DealDetailsViewModel : ViewModelBase, INavigatableViewModel
    {
        /// <summary>
        /// Starts true so the view shows loading until the finally block in LoadAsync clears it,
        /// whether the task succeeded or faulted.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Starts as an empty set so every card property reads null, rather than throwing, before
        /// the task completes.
        /// </summary>
        private CardSet _cards = new CardSet();

        public DealDetailsViewModel(Task<CardSet> cards)
        {
            // Not awaited. If the task is already complete, the cards and IsLoading are set before
            // the constructor returns; otherwise they change later, wherever the await resumes.
            _ = LoadAsync(cards);
        }

        public string AnalyticScreenId => "DealDetails";

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        public IDealDetailsSymbolCardViewModel SymbolCardViewModel => _cards.Symbol;

        public IDealDetailsVolumeCardViewModel VolumeCardViewModel => _cards.Volume;

        public IDealDetailsPriceCardViewModel PriceCardViewModel => _cards.Price;

        public IDealDetailsTimeCardViewModel TimeCardViewModel => _cards.Time;

        public IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel => _cards.ResultsAndFee;

        public IDealDetailsInfoCardViewModel InfoCardViewModel => _cards.Info;

        public IDealDetailsTotalCardViewModel TotalCardViewModel => _cards.Total;

        public IDealDetailsClosingDealMapCardViewModel ClosingDealCardViewModel => _cards.ClosingDeal;

        private async Task LoadAsync(Task<CardSet> cards)
        {
            try
            {
                // await binds tighter than ??, so a task that yields null gives an empty set
                // rather than a null one.
                _cards = await cards ?? new CardSet();
                // A null property name tells bindings that all properties changed, which covers
                // all eight card getters at once.
                RaisePropertyChanged(null);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Filled by whoever builds the task; any card it does not set stays null.
        /// </summary>
        public sealed class CardSet
        {
            public IDealDetailsSymbolCardViewModel Symbol { get; set; }

            public IDealDetailsVolumeCardViewModel Volume { get; set; }

            public IDealDetailsPriceCardViewModel Price { get; set; }

            public IDealDetailsTimeCardViewModel Time { get; set; }

            public IDealDetailsResultsAndFeeCardViewModel ResultsAndFee { get; set; }

            public IDealDetailsInfoCardViewModel Info { get; set; }

            public IDealDetailsTotalCardViewModel Total { get; set; }

            public IDealDetailsClosingDealMapCardViewModel ClosingDeal { get; set; }
        }
    }
}
