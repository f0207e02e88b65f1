/*
 * Android variant of drawing placement mode detection that answers false when the base class asks
 * whether drawings can be placed manually from the drawings screen.
 */
using Mobile.Infrastructure.Chart;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.Droid.miriNex.Infrastructure.Chart
{
    public class DroidDrawingPlacementModeDetectionService : DrawingPlacementModeDetectionServiceBase
    {
        public DroidDrawingPlacementModeDetectionService(IChartSettingsPersistenceService chartSettingsPersistenceService)
            : base(chartSettingsPersistenceService)
        {
        }

        protected override bool CanManuallyPlaceFromDrawingsScreen()
            => false;
    }
}
