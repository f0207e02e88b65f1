using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// A tab that other parts of the app add to the settings after the general, quick trade and assets tabs
    /// (e.g. the alerts of the platform); registered in the container under this interface.
    /// </summary>
    public interface ISettingsTabViewModel : ITabViewModel
    {
    }
}
