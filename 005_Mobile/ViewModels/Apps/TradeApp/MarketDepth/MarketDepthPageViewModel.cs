/*
 * Screen for one symbol's order book. It carries the symbol and a row collection built elsewhere,
 * and reports the screen under the MarketDepth id.
 */
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>
    /// The full order book of one symbol.
    /// </summary>
    public sealed class MarketDepthPageViewModel : ViewModelBase, INavigatableViewModel
    {
        public MarketDepthPageViewModel(ISymbol symbol, MarketDepthCollectionViewModel collectionViewModel)
        {
            Symbol = symbol;
            CollectionViewModel = collectionViewModel;
        }

        public string AnalyticScreenId => "MarketDepth";

        public ISymbol Symbol { get; }

        public MarketDepthCollectionViewModel CollectionViewModel { get; }
    }
}
