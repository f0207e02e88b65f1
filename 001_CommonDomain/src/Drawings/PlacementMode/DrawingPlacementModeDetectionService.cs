using Core.Container.Attributes;

namespace Common.Domain.Drawings.PlacementMode
{
    /// <summary>
    /// A drawing chosen from the chart's drawing menu is placed by taps on the chart; one chosen
    /// anywhere else is put on the chart at once.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IDrawingPlacementModeDetectionService))]
    public class DrawingPlacementModeDetectionService : IDrawingPlacementModeDetectionService
    {
        public DrawingPlacementMode GetPlacementMode(bool addedFromChart)
        {
            return addedFromChart ? DrawingPlacementMode.TapOnChart : DrawingPlacementMode.ToolBarButton;
        }
    }
}
