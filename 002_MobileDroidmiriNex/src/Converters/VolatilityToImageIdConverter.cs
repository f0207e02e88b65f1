/*
 * Maps a volatility level from 0 to 3 to a level icon drawable. The binding path and the public
 * static Convert share one rule.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts volatility value to image resource id.
    /// </summary>
    public sealed class VolatilityToImageIdConverter : ValueConverter<int?, int?>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="VolatilityToImageIdConverter"/>.
        /// </summary>
        public static readonly VolatilityToImageIdConverter Instance = new VolatilityToImageIdConverter();

        private VolatilityToImageIdConverter()
        {
        }

        /// <inheritdoc />
        protected override int? TypedConvert(int? volatility, object parameter)
        {
            return Convert(volatility);
        }

        public static int? Convert(int? volatility)
        {
            // A missing value shows the empty icon, the same as level 0.
            if (!volatility.HasValue)
            {
                return Resource.Drawable.level_icon_empty;
            }

            if (volatility.HasValue)
            {
                // Levels 1, 2 and 3 give the low, mid and high icons, so 2 returns level_icon_mid.
                // The return type is nullable, but every path returns a value or throws.
                switch (volatility.Value)
                {
                    case 0:
                    {
                        return Resource.Drawable.level_icon_empty;
                    }

                    case 1:
                    {
                        return Resource.Drawable.level_icon_low;
                    }

                    case 2:
                    {
                        return Resource.Drawable.level_icon_mid;
                    }

                    case 3:
                    {
                        return Resource.Drawable.level_icon_high;
                    }
                }
            }

            // Values outside 0–3, such as 4 or -1, fall out of the switch and throw
            // ArgumentOutOfRangeException, whose text includes the value.
            throw new ArgumentOutOfRangeException($"Cannot find icon for volatility {volatility}");
        }
    }
}
