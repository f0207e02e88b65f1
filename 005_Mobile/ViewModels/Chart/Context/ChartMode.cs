/*
 * The modes a chart can be in: normal, showing the crosshair, or placing a drawing.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public enum ChartMode
    {
        Default,
        Crosshair,
        DrawingPlacement
    }
}
