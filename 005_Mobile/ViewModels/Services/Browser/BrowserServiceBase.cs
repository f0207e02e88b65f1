/*
 * Implements the in-app browser once for all platforms by navigating to a view model made by the
 * factory. The external and system-preferred browsers are left to each platform's subclass.
 */
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Browser
{
    /// <summary>
    /// The app's own browser screen is shown through navigation; the platform opens the others.
    /// </summary>
    public abstract class BrowserServiceBase : IBrowserService
    {
        private readonly IBrowserViewModelFactory _browserViewModelFactory;
        private readonly INavigationService _navigationService;

        protected BrowserServiceBase(INavigationService navigationService, IBrowserViewModelFactory browserViewModelFactory)
        {
            _navigationService = navigationService;
            _browserViewModelFactory = browserViewModelFactory;
        }

        public void OpenInnerBrowser(string url)
        {
            // Navigation receives a delegate, not an instance, so the browser view model is
            // created when the navigation service calls it.
            _navigationService.Navigate(() => _browserViewModelFactory.Create(url));
        }

        public abstract void OpenExternalBrowser(string url);

        public abstract void OpenSystemPreferredBrowser(string url);
    }
}
