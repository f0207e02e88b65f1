/*
 * Integer setting fixed to the range 0 to 100 with step 1; the base clamps values outside it, so
 * 150 becomes 100.
 */
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>Opacity in percent, 0 to 100.</summary>
    public sealed class IntegerOpacityDrawingParameterViewModel : DrawingNumberParameterViewModel<int>
    {
        public IntegerOpacityDrawingParameterViewModel(string name, IChartColorsViewModel colors, int value)
            : base(name, colors, value, 0, 100, 1)
        {
        }
    }
}
