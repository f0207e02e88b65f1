/*
 * Gives the text color for a Bbsp level line label: white for entry, take-profit and stop-loss
 * levels.
 */
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;
using MvvmCross.Platform.Converters;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class BbspTargetLevelTypeToLineFontColorConverter : ValueConverter<BbspLevelType, Color?>
    {
        public static readonly BbspTargetLevelTypeToLineFontColorConverter Instance = new BbspTargetLevelTypeToLineFontColorConverter();

        protected override Color? TypedConvert(BbspLevelType value, object? parameter)
        {
            // The result type is a nullable struct, so the discard arm yields no color at all
            // rather than a default color.
            return value switch
            {
                BbspLevelType.Entry or BbspLevelType.TakeProfit or BbspLevelType.StopLoss => Color.White,
                _ => null,
            };
        }
    }
}
