/*
 * Maps a trade side to a semi-transparent border drawable id, with Buy and Sell each getting their
 * own id. Unlike TradeSideToBorderDrawableConverter, it has no disabled case and can also be used
 * in bindings through Instance.
 */
using MvvmCross.Platform.Converters;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToSemiTransparentBorderDrawableConverter : ValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToSemiTransparentBorderDrawableConverter Instance = new TradeSideToSemiTransparentBorderDrawableConverter();

        private TradeSideToSemiTransparentBorderDrawableConverter()
        {
        }

        public static int Convert(TradeSide value)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return 2131165349;
                case TradeSide.Sell:
                    return 2131165353;

                // Any other TradeSide value throws ArgumentOutOfRangeException carrying that
                // value.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        protected override int TypedConvert(TradeSide value, object parameter)
        {
            return Convert(value);
        }
    }
}
