using System;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Reads the theme the user chose from the platform settings once; light when none was chosen.
    /// </summary>
    public class ApplicationThemeForUIThreadProvider : IApplicationThemeForUIThreadProvider
    {
        public const string ThemeKey = "ApplicationTheme";

        public ApplicationThemeForUIThreadProvider(IPlatformSpecificSettingsStorage settingsStorage)
        {
            Theme = Enum.TryParse(settingsStorage.GetString(ThemeKey), out Theme theme) ? theme : Theme.Light;
        }

        public Theme Theme { get; }
    }
}
