using Common.Domain.Drawings.PlacementMode;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// A drawing added on the chart is placed by taps when the user prefers so; one added from the
    /// drawings screen only where the platform lets that screen hand over to the chart.
    /// </summary>
    public abstract class DrawingPlacementModeDetectionServiceBase : IDrawingPlacementModeDetectionService
    {
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;

        protected DrawingPlacementModeDetectionServiceBase(IChartSettingsPersistenceService chartSettingsPersistenceService)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
        }

        public DrawingPlacementMode GetPlacementMode(bool addedFromChart)
        {
            bool canPlaceByTap = addedFromChart || CanManuallyPlaceFromDrawingsScreen();
            return canPlaceByTap && _chartSettingsPersistenceService.IsDrawingPlacedByTapOnChart
                ? DrawingPlacementMode.TapOnChart
                : DrawingPlacementMode.ToolBarButton;
        }

        protected abstract bool CanManuallyPlaceFromDrawingsScreen();
    }
}
