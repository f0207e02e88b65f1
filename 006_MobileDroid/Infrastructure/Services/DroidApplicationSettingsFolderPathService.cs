using System.IO;
using Common.Domain.Application;
using Core.Container.Attributes;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// The app's settings (favourite chart periods, chart drawings, GUI and broker settings) live in the app's own files folder
    /// on the device.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IApplicationSettingsFolderPathService))]
    public class DroidApplicationSettingsFolderPathService : IApplicationSettingsFolderPathService
    {
        public string GetOrCreateBrokerConfigurationFolder()
        {
            return Directory.CreateDirectory(Path.Combine(GetSettingsDirectory(), "BrokerConfiguration")).FullName;
        }

        public string GetSettingsDirectory()
        {
            return Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "Settings");
        }

        public string GetGUISettingsFolder()
        {
            return Path.Combine(GetSettingsDirectory(), "GUI");
        }

        public string GetOrCreateGUISettingsFolder()
        {
            return Directory.CreateDirectory(GetGUISettingsFolder()).FullName;
        }
    }
}
