/*
 * Maps a trade side to the background drawable of a deal card: bg_buy for Buy and bg_sell for
 * Sell.
 */
using System;
using Common.Domain.Traders;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToDealCardBackgroundResourceIdConverter: ValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToDealCardBackgroundResourceIdConverter Instance = new TradeSideToDealCardBackgroundResourceIdConverter();


        protected override int TypedConvert(TradeSide value, object parameter)
        {
            // Any side value other than Buy or Sell throws ArgumentOutOfRangeException carrying
            // that value; the parameter is unused.
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.bg_buy;

                case TradeSide.Sell:
                    return Resource.Drawable.bg_sell;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
