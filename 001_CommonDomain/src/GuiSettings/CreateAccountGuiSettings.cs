/*
 * GUI settings for one section type, built entirely by the GuiSettings base from the settings and
 * build configurations; it adds only the create-account interface.
 */
using Common.Domain.Application.Configuration;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    public class CreateAccountGuiSettings<TSection> : GuiSettings<TSection>, ICreateAccountGuiSettings<TSection> where TSection : SettingsSection, new()
    {
        public CreateAccountGuiSettings(IGUISettingsBuildConfiguration settingsConfiguration, IBuildConfiguration buildConfiguration)
            : base(settingsConfiguration, buildConfiguration)
        {
        }
    }
}
