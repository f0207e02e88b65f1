/*
 * Picks the text colour resource id for a trade side: accentGreenText for Buy and accentRedText
 * for Sell.
 */
using System;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
    public static class TradeSideToColorResourceIdConverter
    {
        public static int Convert(TradeSide value, bool enabled = true)
        {
            // The enabled check runs first, so a disabled call returns textColorDisabled even for
            // a side value that would otherwise throw.
            if (!enabled)
            {
                return Resource.Color.textColorDisabled;
            }

            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Color.accentGreenText;

                case TradeSide.Sell:
                    return Resource.Color.accentRedText;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
