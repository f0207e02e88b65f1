/*
 * Picks a border drawable id for an optional trend direction. It uses the same three ids as
 * TradeSideToBorderDrawableConverter: disabled, Buy and Sell.
 */
using System;
using Common.Domain.Symbols.Trend;

namespace Mobile.Droid.miriNex.Converters
{
    public static class TrendDirectionToBorderDrawableConverter
    {
        public static int Convert(TrendDirection? value, bool enabled)
        {
            if (!enabled)
            {
                return 2131165328;
            }
            
            switch (value)
            {
                // None and null borrow the Buy border, so a trend with no direction looks the same
                // as Buy.
                case TrendDirection.Buy:
                case TrendDirection.None:
                case null:
                    return 2131165330;
                
                case TrendDirection.Sell:
                    return 2131165334;
                
                // Reached only for values outside the enum's named members.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
