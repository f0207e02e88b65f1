using System;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// Reads a section from the GUI settings shipped for the build's broker: the storage property
    /// named like the section holds it as UTF-8 JSON. A section the storage does not hold gets its
    /// defaults.
    /// </summary>
    public class GuiSettings<TSection> : ReadyStatusProviderBase, IGuiSettings<TSection> where TSection : SettingsSection, new()
    {
        private readonly Lazy<TSection> _section;

        public GuiSettings(IGUISettingsBuildConfiguration settingsConfiguration, IBuildConfiguration buildConfiguration)
        {
            _section = new Lazy<TSection>(() => Load(settingsConfiguration, buildConfiguration));
            IsReady = true;
        }

        public TSection Section => _section.Value;

        private static TSection Load(IGUISettingsBuildConfiguration settingsConfiguration, IBuildConfiguration buildConfiguration)
        {
            var section = new TSection();
            GUISettingsStorage storage = null;
            string brokerName = buildConfiguration.OriginalImmutableSimplifiedName ?? string.Empty;
            settingsConfiguration.GUISettingsStorage?.TryGetValue(brokerName, out storage);
            if (storage == null)
                return section;

            PropertyInfo property = typeof(GUISettingsStorage).GetProperty(section.SectionName);
            if (!(property?.GetValue(storage) is byte[] bytes) || bytes.Length == 0)
                return section;

            try
            {
                return JsonSerializer.Deserialize<TSection>(Encoding.UTF8.GetString(bytes));
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
