using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>
    /// One side of an order book row: its price, volume and the volume's share of the largest one.
    /// </summary>
    public interface IMarketDepthQuoteViewModel
    {
        Quote? Price { get; }

        string Volume { get; }

        decimal? RatioBetweenVolumeAndMaxVolume { get; }
    }
}
