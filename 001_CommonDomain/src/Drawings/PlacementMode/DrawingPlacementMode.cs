namespace Common.Domain.Drawings.PlacementMode
{
    /// <summary>
    /// How a new drawing is placed: at once from the toolbar button, or by taps on the chart
    /// after a preview.
    /// </summary>
    public enum DrawingPlacementMode
    {
        ToolBarButton,
        TapOnChart
    }
}
