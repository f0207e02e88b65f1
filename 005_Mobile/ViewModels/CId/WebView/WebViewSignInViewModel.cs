/*
 * Signs the app in from a web view that starts at the configured InitialUrl and reports each
 * address it reaches through CurrentUrl. When an address holds the configured finish substring and
 * an authToken parameter, that token and the reconnectToken parameter go to a freshly created
 * connection manager's web-view login. A flag stops overlapping address changes from starting a
 * second login while one is under way.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId.WebView
{
    /// <summary>
    /// Sign-in on the identity site in a web view; the site's last address carries the tokens that sign the app in.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(WebViewSignInViewModel))]
    public class WebViewSignInViewModel : ViewModelBase, INavigatableViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFactory<ICIdMainConnectionManager> _connectionManagerFactory;
        private string _currentUrl;
        private bool _isSigningIn;

        public WebViewSignInViewModel(IBuildConfiguration buildConfiguration, IFactory<ICIdMainConnectionManager> connectionManagerFactory)
        {
            _buildConfiguration = buildConfiguration;
            _connectionManagerFactory = connectionManagerFactory;
        }

        public string AnalyticScreenId => "Web sign in";

        /// <summary>
        /// Read from the configuration on each get. CurrentUrl stays null until the web view
        /// reports an address.
        /// </summary>
        public string InitialUrl => _buildConfiguration.WebViewSignInUrl;

        public string CurrentUrl
        {
            get => _currentUrl;
            set
            {
                if (SetProperty(ref _currentUrl, value))
                {
                    SignInIfFinished(value);
                }
            }
        }

        private async void SignInIfFinished(string url)
        {
            string finish = _buildConfiguration.WebViewSignInFinishUrlSubstring;
            if (_isSigningIn || string.IsNullOrEmpty(url) || string.IsNullOrEmpty(finish) || !url.Contains(finish))
            {
                return;
            }

            // Without authToken the address is ignored, even past the finish substring.
            // reconnectToken is not required and is passed on exactly as GetParameter returns it,
            // null included.
            string authToken = WebViewSignInUrl.GetParameter(url, "authToken");
            if (string.IsNullOrEmpty(authToken))
            {
                return;
            }

            // Cleared in finally, so a failed login does not block later addresses from trying
            // again.
            _isSigningIn = true;
            try
            {
                await _connectionManagerFactory.Create().LoginWithTokenFromWebView(authToken, WebViewSignInUrl.GetParameter(url, "reconnectToken"), true);
            }
            finally
            {
                _isSigningIn = false;
            }
        }
    }
}
