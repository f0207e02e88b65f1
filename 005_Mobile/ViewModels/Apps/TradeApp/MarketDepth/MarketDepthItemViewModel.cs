/*
 * One order book row: the bid and ask quote views at the same depth. Either one may be the empty
 * quote.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public sealed class MarketDepthItemViewModel : IMarketDepthItemViewModel
    {
        public MarketDepthItemViewModel(IMarketDepthQuoteViewModel bidViewModel, IMarketDepthQuoteViewModel askViewModel)
        {
            BidViewModel = bidViewModel;
            AskViewModel = askViewModel;
        }

        public IMarketDepthQuoteViewModel BidViewModel { get; }

        public IMarketDepthQuoteViewModel AskViewModel { get; }
    }
}
