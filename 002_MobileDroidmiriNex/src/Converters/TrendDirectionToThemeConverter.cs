/*
 * Picks a style id for an optional trend direction, returning the same ids as
 * TradeSideToTextColorConverter. The disabled state takes priority over direction, and None or
 * null take the Buy id.
 */
using System;
using Common.Domain.Symbols.Trend;

namespace Mobile.Droid.miriNex.Converters
{
    public static class TrendDirectionToThemeConverter
    {
        public static int Convert(TrendDirection? value, bool enabled)
        {
            if (!enabled)
            {
                return 2131755530;
            }
            
            switch (value)
            {
                case TrendDirection.Buy:
                case TrendDirection.None:
                case null:
                    return 2131755534;
                
                case TrendDirection.Sell:
                    return 2131755532;
                
                // Only a value outside the named members reaches this throw.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
