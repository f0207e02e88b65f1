using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Browser.Internal
{
    /// <summary>
    /// The app's own browser: opens <see cref="InitialUrl"/> and follows the address the page is on.
    /// </summary>
    public sealed class BrowserViewModel : ViewModelBase, INavigatableViewModel
    {
        private string _currentWebViewUrl;

        public BrowserViewModel(string initialUrl)
        {
            InitialUrl = initialUrl;
            _currentWebViewUrl = initialUrl;
        }

        public string AnalyticScreenId => "InnerBrowser";

        public string InitialUrl { get; }

        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            set => SetProperty(ref _currentWebViewUrl, value);
        }
    }
}
