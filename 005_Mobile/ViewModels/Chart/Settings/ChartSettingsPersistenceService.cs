/*
 * Reads and writes two chart settings through the platform settings storage, each under its own
 * fixed key.
 */
using System;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Settings
{
    public class ChartSettingsPersistenceService : IChartSettingsPersistenceService
    {
        private const string DrawingPlacedByTapOnChartKey = "ChartDrawingPlacedByTapOnChart";
        private const string ThemeKey = "ApplicationTheme";

        private readonly IPlatformSpecificSettingsStorage _settingsStorage;

        public ChartSettingsPersistenceService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            _settingsStorage = settingsStorage;
        }

        public bool IsDrawingPlacedByTapOnChart
        {
            // Defaults to true when nothing is stored.
            get => _settingsStorage.ReadBoolean(DrawingPlacedByTapOnChartKey, true);
            set => _settingsStorage.WriteBoolean(DrawingPlacedByTapOnChartKey, value);
        }

        public Theme Theme
        {
            // The theme is stored as its enum name; a missing or unparseable value reads as Light.
            get => Enum.TryParse(_settingsStorage.GetString(ThemeKey), out Theme theme) ? theme : Theme.Light;
            set => _settingsStorage.SetString(ThemeKey, value.ToString());
        }
    }
}
