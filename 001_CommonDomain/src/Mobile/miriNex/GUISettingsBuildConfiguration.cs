using System.Collections.Generic;
using Common.Domain.Application.Configuration;

namespace Mobile.miriNex
{
    /// <summary>
    /// GUI settings shipped with the build, by immutable broker name. This build ships none, so
    /// every section takes its defaults.
    /// </summary>
    public sealed class GUISettingsBuildConfiguration : IGUISettingsBuildConfiguration
    {
        public Dictionary<string, GUISettingsStorage> GUISettingsStorage { get; } = new Dictionary<string, GUISettingsStorage>();
    }
}
