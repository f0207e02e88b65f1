using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
    /// <summary>
    /// Keys for the tab view models on screen, so a platform view restored from saved state can
    /// find its view model again.
    /// </summary>
    public interface IActiveTabViewModelRegistry
    {
        /// <summary>Registers the tab (once) and returns its key.</summary>
        string Register(ITabViewModel viewModel);

        void Unregister(ITabViewModel viewModel);

        bool TryGetKey(ITabViewModel viewModel, out string key);

        bool TryGetViewModel(string key, out ITabViewModel viewModel);
    }
}
