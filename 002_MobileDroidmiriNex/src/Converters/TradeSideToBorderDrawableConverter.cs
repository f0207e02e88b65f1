/*
 * Picks a border drawable id for a trade side. When disabled, it returns one shared id without
 * looking at the side; otherwise Buy and Sell each get their own id.
 */
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
    public static class TradeSideToBorderDrawableConverter
    {
        public static int Convert(TradeSide value, bool enabled = true)
        {
            if (!enabled)
            {
                return 2131165328;
            }

            switch (value)
            {
                case TradeSide.Buy:
                    return 2131165330;
                case TradeSide.Sell:
                    return 2131165334;

                // An undefined side throws only when enabled is true.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
