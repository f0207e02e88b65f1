/*
 * Converts a trading-central level colour to a nullable Android Color. It takes the resource id
 * from TargetLevelLineColorConverter.GetColorId and resolves it through the ColorFromResourceId
 * extension.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TargetLevelLineNullableColorConverter: ValueConverter<TradingCentralLevelColor, Color?>
    {
        /// <summary>
        /// Shared instance used by bindings.
        /// </summary>
        public static readonly TargetLevelLineNullableColorConverter Instance = new TargetLevelLineNullableColorConverter();

        protected override Color? TypedConvert(TradingCentralLevelColor value, object parameter)
        {
            return TargetLevelLineColorConverter.GetColorId(value).ColorFromResourceId();
        }
    }
}
