/*
 * Maps string keys to GUISettingsStorage entries.
 */
using System.Collections.Generic;

namespace Common.Domain.Application.Configuration
{
    public interface IGUISettingsBuildConfiguration
    {
        Dictionary<string, GUISettingsStorage> GUISettingsStorage { get; }
    }
}
