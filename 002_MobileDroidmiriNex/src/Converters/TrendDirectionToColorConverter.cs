/*
 * Maps a trend direction to a colour id. Buy and Sell share the positive and negative ids of the
 * sign-based converters here, and None has a separate id.
 */
using Common.Domain.Symbols.Trend;
using MvvmCross.Platform.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrendDirectionToColorConverter : ValueConverter<TrendDirection, int>
    {
        public static readonly TrendDirectionToColorConverter Instance = new TrendDirectionToColorConverter();

        private TrendDirectionToColorConverter()
        {
        }

        protected override int TypedConvert(TrendDirection value, object parameter)
        {
            switch (value)
            {
                case TrendDirection.Buy:
                    return 2131034431;
                
                case TrendDirection.Sell:
                    return 2131034425;
                
                case TrendDirection.None:
                    return 2131034144;
                
                // Only a value outside Buy, Sell and None gets here, for example
                // (TrendDirection)99, and it throws with that value attached.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
