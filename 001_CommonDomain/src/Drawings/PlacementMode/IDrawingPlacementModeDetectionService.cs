/*
 * Picks the placement mode for a drawing from whether it was added from the chart.
 */
namespace Common.Domain.Drawings.PlacementMode
{
    public interface IDrawingPlacementModeDetectionService
    {
        DrawingPlacementMode GetPlacementMode(bool addedFromChart);
    }
}
