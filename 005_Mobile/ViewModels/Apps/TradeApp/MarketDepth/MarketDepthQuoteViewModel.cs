/*
 * One side of an order book row: the price, the volume as display text, and the volume's share of
 * the book's largest volume.
 */
using System.Globalization;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public sealed class MarketDepthQuoteViewModel : IMarketDepthQuoteViewModel
    {
        /// <summary>
        /// Shared by every missing level: no price, empty text and no ratio.
        /// </summary>
        public static readonly MarketDepthQuoteViewModel Empty = new MarketDepthQuoteViewModel(null, null, null);

        public MarketDepthQuoteViewModel(Quote? price, decimal? volume, decimal? maxVolume)
        {
            Price = price;
            Volume = volume?.ToString("#,0.##", CultureInfo.CurrentCulture) ?? string.Empty;
            // Example: a volume of 50 against a maximum of 200 gives 0.25. A null or zero maximum
            // gives null, because the lifted comparison is false.
            RatioBetweenVolumeAndMaxVolume = volume.HasValue && maxVolume > 0 ? volume / maxVolume : null;
        }

        public Quote? Price { get; }

        public string Volume { get; }

        public decimal? RatioBetweenVolumeAndMaxVolume { get; }
    }
}
