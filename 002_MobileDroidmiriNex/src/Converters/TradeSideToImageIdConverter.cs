using System;
using Common.Domain.Traders;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="TradeSide"/> to image resource id.
    /// </summary>
    public sealed class TradeSideToImageIdConverter : ValueConverter<TradeSide, int>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="TradeSideToImageIdConverter"/>.
        /// </summary>
        public static readonly TradeSideToImageIdConverter Instance = new TradeSideToImageIdConverter();

        /// <inheritdoc />
        protected override int TypedConvert(TradeSide value, object parameter)
        {
            // Uses the market icons, the same ones the order-type converter falls back to.
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.ic_market_buy;

                case TradeSide.Sell:
                    return Resource.Drawable.ic_market_sell;

                // Throws for any side other than Buy or Sell.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
