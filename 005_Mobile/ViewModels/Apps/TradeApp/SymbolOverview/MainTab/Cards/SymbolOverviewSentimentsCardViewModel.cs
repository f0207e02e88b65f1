/*
 * Subscribes to live sentiment for one symbol on construction and unsubscribes on dispose. When
 * the repository returns no sentiment object, no update handler is attached, so the card stays
 * hidden with zero shares. Otherwise every update re-raises all properties.
 */
using System;
using Common.Domain.CId.Sentiments;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Traders' buy and sell shares of the symbol, kept fresh while the overview is open; the card
    /// shows at the bottom once there are figures.
    /// </summary>
    public sealed class SymbolOverviewSentimentsCardViewModel : ViewModelBase, ISymbolOverviewSentimentsCardViewModel, IDisposable
    {
        private readonly ILiveSentimentRepository _repository;
        private readonly string _symbolName;
        private readonly ISymbolSentiment _sentiment;

        public SymbolOverviewSentimentsCardViewModel(string symbolName, ILiveSentimentRepository repository)
        {
            _repository = repository;
            _symbolName = symbolName;
            _repository.Subscribe(symbolName);
            _sentiment = repository.GetSentiment(symbolName);
            if (_sentiment != null)
            {
                _sentiment.Updated += OnUpdated;
            }
        }

        public SymbolSentimentVisibility Visibility =>
            _sentiment != null && _sentiment.HasData ? SymbolSentimentVisibility.BottomCard : SymbolSentimentVisibility.Hidden;

        /// <summary>
        /// The sell share is rounded to a whole number and buy is its complement, so the two always
        /// add up to 100. A sell share of 37.6 gives 38 sell and 62 buy.
        /// </summary>
        public int SellPercentage => _sentiment != null && _sentiment.HasData ? (int)Math.Round(_sentiment.SellPercentage) : 0;

        public int BuyPercentage => _sentiment != null && _sentiment.HasData ? 100 - SellPercentage : 0;

        public void Dispose()
        {
            if (_sentiment != null)
            {
                _sentiment.Updated -= OnUpdated;
            }

            _repository.Unsubscribe(_symbolName);
        }

        private void OnUpdated()
        {
            // An empty property name tells binders that every property may have changed.
            RaisePropertyChanged(string.Empty);
        }
    }
}
