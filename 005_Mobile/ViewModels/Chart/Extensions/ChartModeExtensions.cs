using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class ChartModeExtensions
    {
        /// <summary>Scrolling and zooming are off while a drawing is being placed.</summary>
        public static bool IsInteractionAllowed(this ChartMode mode) => mode != ChartMode.DrawingPlacement;
    }
}
