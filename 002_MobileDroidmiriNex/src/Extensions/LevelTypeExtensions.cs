/*
 * Maps a trading-level type to an Android Color by first choosing a color resource id and then
 * resolving it through ColorFromResourceId.
 */
using System;
using Android.Graphics;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class LevelTypeExtensions
    {
        public static Color ToColor(this TradingCentralLevelType tradingCentralLevelType)
        {
            var colorId = tradingCentralLevelType.ToColorId();
            return colorId.ColorFromResourceId();
        }

        /// <summary>
        /// Risk maps to list_tp_bg and Condition to list_sl_bg. Any other value throws
        /// ArgumentOutOfRangeException, so a new level type needs its own case here.
        /// </summary>
        private static int ToColorId(this TradingCentralLevelType tradingCentralLevelType) =>
            tradingCentralLevelType switch
            {
                TradingCentralLevelType.Risk => Resource.Color.list_tp_bg,
                TradingCentralLevelType.Condition => Resource.Color.list_sl_bg,
                _ => throw new ArgumentOutOfRangeException(nameof(tradingCentralLevelType), tradingCentralLevelType, null)
            };
    }
}
