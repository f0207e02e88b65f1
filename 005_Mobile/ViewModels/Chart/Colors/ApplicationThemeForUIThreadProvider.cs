using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The theme the user chose for the charts, as the chart settings keep it; light when none was chosen.
    /// </summary>
    public class ApplicationThemeForUIThreadProvider : IApplicationThemeForUIThreadProvider
    {
        private readonly IChartSettingsPersistenceService _chartSettings;

        public ApplicationThemeForUIThreadProvider(IChartSettingsPersistenceService chartSettings)
        {
            _chartSettings = chartSettings;
        }

        public Theme Theme => _chartSettings.Theme;
    }
}
