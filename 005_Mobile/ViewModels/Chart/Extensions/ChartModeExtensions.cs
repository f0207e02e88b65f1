using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class ChartModeExtensions
    {
        /// <summary>Scrolling and zooming are off while a drawing is being placed or the crosshair follows a finger.</summary>
        public static bool IsInteractionAllowed(this ChartMode mode) => mode == ChartMode.Default;
    }
}
