using System;
using Android.Graphics;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Views.Chart;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts a <see cref="TradeSide"/> to an arrow image.
    /// </summary>
    public static class TradeSideToArrowImageConverter
    {
        /// <summary>
        /// Gets the arrow image for the trade side.
        /// </summary>
        public static Bitmap ToBitmap(TradeSide tradeSide)
        {
            return BitmapCache.GetByResourceId(GetResourceId(tradeSide));
        }


        /// <summary>
        /// Buy uses the up arrow; Sell uses the default arrow drawable.
        /// </summary>
        private static int GetResourceId(TradeSide value)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.open_arrow_up;

                case TradeSide.Sell:
                    return Resource.Drawable.open_arrow;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
