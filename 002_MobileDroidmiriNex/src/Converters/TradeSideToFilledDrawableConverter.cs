using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="TradeSide"/> to filled.
    /// </summary>
    public static class TradeSideToFilledDrawableConverter
    {
        /// <summary>
        /// Converts <see cref="TradeSide"/> to filled.
        /// </summary>
        /// <param name="tradeSide">The trade side.</param>
        /// <param name="enabled">If true a corresponding icon is returned, otherwise a disabled one is returned.</param>
        public static int Convert(TradeSide tradeSide, bool enabled)
        {
            // The disabled icon does not depend on the side, so it is checked before the side.
            if (!enabled)
            {
                return Resource.Drawable.trade_ideas_filled_icon_for_tradeside_disabled;
            }

            // Any side other than Buy, not just Sell, gets the sell icon; this method never
            // throws.
            return tradeSide switch
            {
                TradeSide.Buy => Resource.Drawable.trade_ideas_filled_icon_for_trade_side_buy,
                _ => Resource.Drawable.trade_ideas_filled_icon_for_trade_side_sell
            };
        }
    }
}
