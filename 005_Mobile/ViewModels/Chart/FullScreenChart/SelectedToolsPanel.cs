/*
 * Which tools panel the full-screen chart shows; other panels fall back to Main.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public enum SelectedToolsPanel
    {
        Main,
        Order,
        Position,
        Crosshair,
        Drawing,
        PriceAlerts
    }
}
