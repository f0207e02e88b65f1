/*
 * Gives the Android Color for a trade side through the ToColor extension. The static Convert lets
 * drawing code get the same colour without a binding.
 */
using Android.Graphics;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToColorConverter: ValueConverter<TradeSide, Color>
    {
        /// <summary>
        /// Shared instance behind a private constructor.
        /// </summary>
        public static readonly TradeSideToColorConverter Instance = new TradeSideToColorConverter();


        private TradeSideToColorConverter()
        {
        }

        protected override Color TypedConvert(TradeSide value, object parameter)
        {
            return Convert(value);
        }

        public static Color Convert(TradeSide value)
        {
            return value.ToColor();
        }
    }
}
