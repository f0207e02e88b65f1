/*
 * Streams the order book of one symbol into a collection of rows for as long as the card lives.
 * The depth source raises one event for every symbol, so the handler filters by name, reads the
 * book and posts the row update to the UI thread. The same collection is handed to the full depth
 * page, so that page shows rows this card keeps current.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The top of the symbol's order book, kept coming while the card lives; its button opens the whole book on the same rows.
    /// </summary>
    public sealed class SymbolOverviewMarketDepthCardViewModel : ViewModelBase, ISymbolOverviewMarketDepthCardViewModel, IDisposable
    {
        private readonly ISymbol _symbol;
        private readonly IMarketDepthSource _depthSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IDisposable _subscription;

        public SymbolOverviewMarketDepthCardViewModel(
            ISymbol symbol,
            MarketDepthTradingAvailabilityViewModel availability,
            SymbolOverviewServices services)
        {
            _symbol = symbol;
            _depthSource = services.MarketDepthSource;
            _uiThreadDispatcher = services.UIThreadDispatcher;
            CollectionViewModel = new MarketDepthCollectionViewModel();
            MarketDepthTradingAvailabilityViewModel = availability;
            NavigateToMarketDepthPageCommand = new MobileCommand(
                () => services.NavigationService.Navigate(() => new MarketDepthPageViewModel(symbol, CollectionViewModel)));
            // The handler is attached before subscribing, so a book delivered in response to the
            // subscription is not missed.
            _depthSource.DepthChanged += OnDepthChanged;
            _subscription = _depthSource.Subscribe(symbol.Name);
        }

        public bool IsEnabledForSymbol => true;

        public MarketDepthCollectionViewModel CollectionViewModel { get; }

        public MarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }

        public IMobileCommand NavigateToMarketDepthPageCommand { get; }

        /// <summary>
        /// Detaching first stops further updates before the subscription is released.
        /// </summary>
        public void Dispose()
        {
            _depthSource.DepthChanged -= OnDepthChanged;
            _subscription.Dispose();
        }

        private void OnDepthChanged(string symbolName)
        {
            if (symbolName == _symbol.Name && _depthSource.TryGetDepth(symbolName, out IReadOnlyList<DepthQuote> bids, out IReadOnlyList<DepthQuote> asks))
            {
                // The bid and ask lists are captured in the closure and applied later on the UI
                // thread. The digits are read from the symbol at that later moment.
                _uiThreadDispatcher.ExecuteAsync(() => CollectionViewModel.Update(bids, asks, _symbol.GetDigitsInfo()));
            }
        }
    }
}
