/*
 * Picks the first root screen at launch. Start marks the handler as started and returns at once.
 * The root is set either right away, to the log-in view, or after an asynchronous token sign-in,
 * which goes to the trade app on success and to the log-in view otherwise.
 */
using Common.Domain.CId.Authentication;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// The first navigation: signs in again with the remembered tokens, or shows the log-in screen
    /// when no account is remembered or the remembered sign-in fails.
    /// </summary>
    public class ApplicationStartupHandler : IApplicationStartupHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ApplicationStartupHandler));

        /// <summary>
        /// A factory, so each sign-in attempt gets a newly created connection manager.
        /// </summary>
        private readonly Core.Container.IFactory<ICIdMainConnectionManager> _connectionManagerFactory;
        private readonly ICIdLoginPersistenceService _loginPersistenceService;
        private readonly INavigationService _navigationService;

        public ApplicationStartupHandler(INavigationService navigationService,
                                         ICIdLoginPersistenceService loginPersistenceService,
                                         Core.Container.IFactory<ICIdMainConnectionManager> connectionManagerFactory)
        {
            _navigationService = navigationService;
            _loginPersistenceService = loginPersistenceService;
            _connectionManagerFactory = connectionManagerFactory;
        }

        public bool IsStarted { get; private set; }

        public void Start()
        {
            // Set first, so IsStarted is true even while the remembered sign-in is still pending.
            IsStarted = true;
            // Short-circuit: the tokens are read only when auto-login is wanted, and a failed read
            // falls through to the log-in view.
            if (_loginPersistenceService.IsAutoLoginNeededOnStart
                && _loginPersistenceService.TryGetAuthTokens(out string authToken, out string reconnectToken))
            {
                SignInWithRememberedTokens(authToken, reconnectToken);
                return;
            }

            _logger.Info("No remembered account, show log-in");
            _navigationService.NavigateAsRoot<CIdLoginViewModel>();
        }

        /// <summary>
        /// async void, so Start does not wait for it; every failure is therefore caught here and
        /// ends on the log-in view instead of escaping.
        /// </summary>
        private async void SignInWithRememberedTokens(string authToken, string reconnectToken)
        {
            _logger.Info("Sign in with remembered account");
            try
            {
                var result = await _connectionManagerFactory.Create().LoginWithToken(authToken, reconnectToken);
                if (result.Succeed)
                {
                    _navigationService.NavigateAsRoot<TradeAppViewModel>();
                    return;
                }

                // When Error is null, the code is logged as empty.
                _logger.Warn($"Remembered sign-in refused: {result.Error?.ErrorCode}, show log-in");
            }
            catch (System.Exception exception)
            {
                _logger.Warn(exception, "Remembered sign-in failed, show log-in");
            }

            // Reached after a refusal or after any exception, including one thrown by Create.
            _navigationService.NavigateAsRoot<CIdLoginViewModel>();
        }
    }
}
