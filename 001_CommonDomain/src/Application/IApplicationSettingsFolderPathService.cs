/*
 * Supplies settings, broker configuration and GUI settings folder paths, with separate get and
 * get-or-create calls for the GUI folder.
 */
namespace Common.Domain.Application
{
    public interface IApplicationSettingsFolderPathService
    {
        string GetOrCreateBrokerConfigurationFolder();
        string GetSettingsDirectory();
        string GetGUISettingsFolder();
        string GetOrCreateGUISettingsFolder();
    }
}
