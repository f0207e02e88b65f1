using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.ViewModels.Chart.Settings
{
    public class ChartSettingsPersistenceService : IChartSettingsPersistenceService
    {
        private const string DrawingPlacedByTapOnChartKey = "ChartDrawingPlacedByTapOnChart";

        private readonly IPlatformSpecificSettingsStorage _settingsStorage;

        public ChartSettingsPersistenceService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            _settingsStorage = settingsStorage;
        }

        public bool IsDrawingPlacedByTapOnChart
        {
            get => _settingsStorage.ReadBoolean(DrawingPlacedByTapOnChartKey, true);
            set => _settingsStorage.WriteBoolean(DrawingPlacedByTapOnChartKey, value);
        }
    }
}
