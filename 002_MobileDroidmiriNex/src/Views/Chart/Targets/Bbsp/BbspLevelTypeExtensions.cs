/*
 * Maps each BBSP level type to the color resource used to fill its chart label.
 */
using System;
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    public static class BbspLevelTypeExtensions
    {
        /// <summary>
        /// Returns a Resource.Color id, not a packed ARGB value; BbspLineDetailsView passes it
        /// straight to PaintCache to get a fill paint.
        /// </summary>
        public static int ToColor(this BbspLevelType levelType)
        {
            switch (levelType)
            {
                case BbspLevelType.FxStarsTarget:
                    return Resource.Color.palette_blue;
                case BbspLevelType.Present:
                    return Resource.Color.palette_orange_peel;
                // Buy and BuyTarget fall through to one shared case.
                case BbspLevelType.Buy:
                case BbspLevelType.BuyTarget:
                    return Resource.Color.palette_spring_green;
                // Sell resolves to the same resource id as Buy and BuyTarget.
                case BbspLevelType.Sell:
                    return Resource.Color.palette_spring_green;
                // Any value not listed above throws, so a new enum member must be added here
                // before a label of that type can be painted.
                default:
                    throw new ArgumentOutOfRangeException(nameof(levelType), levelType, null);
            }
        }
    }
}
