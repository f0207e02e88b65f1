/*
 * Signs the app in from a web view that starts at the configured OAuth address. Every new address
 * the view reports through CurrentUrl is checked for the configured finish substring. Once the
 * address holds it, the code parameter, or failing that the token parameter, goes to a freshly
 * created connection manager's OAuth login. A flag stops a second address change from starting
 * another login while one is running.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId.WebView
{
    /// <summary>
    /// Sign-in with the broker's OAuth page in a web view; the page's last address carries the token that signs the app in.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(OAuthWebViewSignInViewModel))]
    public class OAuthWebViewSignInViewModel : ViewModelBase, INavigatableViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFactory<ICIdMainConnectionManager> _connectionManagerFactory;
        private string _currentUrl;
        private bool _isSigningIn;

        public OAuthWebViewSignInViewModel(IBuildConfiguration buildConfiguration, IFactory<ICIdMainConnectionManager> connectionManagerFactory)
        {
            _buildConfiguration = buildConfiguration;
            _connectionManagerFactory = connectionManagerFactory;
            // CurrentUrl starts at the configured initial address, so the view has somewhere to go
            // before it reports any navigation.
            _currentUrl = buildConfiguration.OAuthSignInInitialUrl;
        }

        public string AnalyticScreenId => "OAuth sign in";

        public string CurrentUrl
        {
            get => _currentUrl;
            set
            {
                if (SetProperty(ref _currentUrl, value))
                {
                    // Only a changed address goes on to the sign-in check.
                    SignInIfFinished(value);
                }
            }
        }

        private async void SignInIfFinished(string url)
        {
            string finish = _buildConfiguration.OAuthSignInFinishUrlSubstring;
            // An empty finish substring in the configuration means no address ever finishes the
            // sign-in.
            if (_isSigningIn || string.IsNullOrEmpty(url) || string.IsNullOrEmpty(finish) || !url.Contains(finish))
            {
                return;
            }

            // The code parameter is tried first, and token is used only when code is absent
            // (null). An empty code is not replaced by token; it stops the sign-in below.
            string token = WebViewSignInUrl.GetParameter(url, "code") ?? WebViewSignInUrl.GetParameter(url, "token");
            if (string.IsNullOrEmpty(token))
            {
                return;
            }

            // The flag is set before the await and cleared in finally, so a failed login still
            // lets a later address try again.
            _isSigningIn = true;
            try
            {
                await _connectionManagerFactory.Create().LoginWithOAuthTokenAsync(token, PublicCancellationToken.None);
            }
            finally
            {
                _isSigningIn = false;
            }
        }
    }
}
