/*
 * Maps a trade side to a style id, with a separate id for the disabled state. ConvertStatic is the
 * shared entry point, and TrendDirectionToThemeConverter returns the same three ids.
 */
using MvvmCross.Platform.Converters;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToTextColorConverter: ValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToTextColorConverter Instance = new TradeSideToTextColorConverter();

        private TradeSideToTextColorConverter ()
        {
        }

        public static int ConvertStatic(TradeSide value, bool enabled = true)
        {
            // The disabled check runs before the side is examined, so an undefined side returns
            // the disabled id instead of throwing.
            if (!enabled)
            {
                return 2131755530;
            }

            switch (value)
            {
                case TradeSide.Buy:
                    return 2131755534;
                case TradeSide.Sell:
                    return 2131755532;

                default:
                    throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        protected override int TypedConvert(TradeSide value, object parameter)
        {
            // Bindings always get the enabled ids, because enabled keeps its default of true here.
            return ConvertStatic(value);
        }
    }
}
