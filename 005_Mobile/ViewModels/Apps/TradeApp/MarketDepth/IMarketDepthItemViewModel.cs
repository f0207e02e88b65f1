/*
 * A row of the order book: one bid level beside one ask level.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemViewModel
    {
        IMarketDepthQuoteViewModel BidViewModel { get; }

        IMarketDepthQuoteViewModel AskViewModel { get; }
    }
}
