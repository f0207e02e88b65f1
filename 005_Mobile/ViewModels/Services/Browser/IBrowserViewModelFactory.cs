using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Browser
{
    public interface IBrowserViewModelFactory
    {
        /// <summary>The view model of the app's browser screen showing the page.</summary>
        INavigatableViewModel Create(string url);
    }
}
