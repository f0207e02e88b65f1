/*
 * Maps a trade side to the medium-sized deal icon drawable.
 */
using System;
using Common.Domain.Traders;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToDealImageIdConverter : ValueConverter<TradeSide, int>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="TradeSideToDealImageIdConverter"/>.
        /// </summary>
        public static readonly TradeSideToDealImageIdConverter Instance = new TradeSideToDealImageIdConverter();


        /// <inheritdoc />
        protected override int TypedConvert(TradeSide value, object parameter)
        {
            // Buy gives medium_buy_icon and Sell gives medium_sell_icon. Any other value throws
            // ArgumentOutOfRangeException with the value attached, rather than showing an icon.
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.medium_buy_icon;

                case TradeSide.Sell:
                    return Resource.Drawable.medium_sell_icon;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
