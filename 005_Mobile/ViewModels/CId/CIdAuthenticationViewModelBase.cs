/*
 * Holds the state and flow common to the identity screens. Every command made by
 * CreateRequestCommand runs through RunRequestAsync, which sets one shared busy flag and fires
 * BusyChanged, so all such commands of the screen disable together and re-enable when the request
 * ends, even on failure. A request validates its fields, calls the connection manager, reports
 * success to analytics through TrackSucceeded and hands the result to ShowResult, which on success
 * saves the token and makes the trading app the root screen, or else puts the server's error under
 * a field. Subclasses supply KeepLoggedIn, the screen id and, optionally, their own click event.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection.Promises;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.CId;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Troubleshooting;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// What the identity service's log-in and sign-up screens share: the password, the social
    /// sign-in buttons, the language picker, the hidden troubleshooting gesture, and one request
    /// at a time.
    /// </summary>
    public abstract class CIdAuthenticationViewModelBase : ViewModelBase, INavigatableViewModel, IViewModelWithValidation
    {
        /// <summary>
        /// Factories, not providers: a fresh token provider is created on every social sign-in
        /// click.
        /// </summary>
        private readonly IFactory<IFacebookTokenProvider> _facebookTokenProviderFactory;
        private readonly IFactory<IGoogleTokenProvider> _googleTokenProviderFactory;
        private readonly TroubleshootingClickCounter _troubleshootingClickCounter;
        private readonly AsyncCommand _loginWithFacebookCommand;
        private readonly AsyncCommand _loginWithGoogleCommand;
        private readonly INavigationService _navigationService;
        private readonly CIdLoginPersistenceService _loginPersistenceService;
        /// <summary>
        /// Shared by every request command of this screen; true from the start of a request until
        /// it finishes, whatever its outcome.
        /// </summary>
        private bool _isBusy;
        private string _password;

        protected CIdAuthenticationViewModelBase(CIdAuthenticationServices services)
        {
            IBuildConfiguration buildConfiguration = services.BuildConfiguration;
            ConnectionManagerFactory = services.ConnectionManagerFactory;
            AnalyticService = services.AnalyticService;
            _navigationService = services.NavigationService;
            _loginPersistenceService = services.LoginPersistenceService;
            _googleTokenProviderFactory = services.GoogleTokenProviderFactory;
            _facebookTokenProviderFactory = services.FacebookTokenProviderFactory;
            _troubleshootingClickCounter = new TroubleshootingClickCounter(services.TroubleshootingReportService);
            // Named after the runtime type, so a subclass's log lines carry its own class name,
            // such as CIdLoginViewModel.
            Logger = LoggerFactory.GetClassLogger(GetType().Name);

            ProductName = buildConfiguration.ProductName;
            IsGoogleAuthEnabled = buildConfiguration.IsGoogleAuthEnabled;
            IsFacebookAuthEnabled = buildConfiguration.IsFacebookAuthEnabled;
            SelectLanguageControlViewModel = services.SelectLanguageControlViewModel;

            // The lambdas call Create only when clicked, so each social sign-in gets its own token
            // provider; KeepLoggedIn is likewise read only when the request runs, so subclass
            // state set after this constructor is already in place.
            _loginWithGoogleCommand = CreateRequestCommand(() => SignInWithExternalTokenAsync(_googleTokenProviderFactory.Create(), ExternalTokenType.Google));
            _loginWithFacebookCommand = CreateRequestCommand(() => SignInWithExternalTokenAsync(_facebookTokenProviderFactory.Create(), ExternalTokenType.Facebook));
            TroubleshootingClickCommand = new MobileCommand(_troubleshootingClickCounter.Click);
        }

        public abstract string AnalyticScreenId { get; }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string ProductName { get; }

        public bool IsGoogleAuthEnabled { get; }

        public bool IsFacebookAuthEnabled { get; }

        /// <summary>
        /// True when at least one of the two social sign-ins is on; e.g. Google off and Facebook on
        /// gives true.
        /// </summary>
        public bool IsSocialAuthEnabled => IsGoogleAuthEnabled || IsFacebookAuthEnabled;

        public ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }

        public string Password
        {
            get => _password;
            set
            {
                // Only a real change clears the password's error, so setting the same text again
                // leaves the message shown.
                if (SetProperty(ref _password, value))
                {
                    Errors[nameof(Password)] = null;
                }
            }
        }

        public IMobileCommand LoginWithGoogleCommand => _loginWithGoogleCommand;

        public IMobileCommand LoginWithFacebookCommand => _loginWithFacebookCommand;

        public IMobileCommand TroubleshootingClickCommand { get; }

        protected ILogger Logger { get; }

        protected IFactory<ICIdMainConnectionManager> ConnectionManagerFactory { get; }

        protected IAnalyticService AnalyticService { get; }

        /// <summary>Whether a social sign-in keeps the account for the next start.</summary>
        protected abstract bool KeepLoggedIn { get; }

        /// <summary>
        /// A command that is disabled while any request of this screen runs.
        /// </summary>
        protected AsyncCommand CreateRequestCommand(Func<Task> request)
        {
            // The can-execute check reads the screen-wide flag, not a per-command one, so a
            // running log-in also disables the social buttons.
            var command = new AsyncCommand(() => RunRequestAsync(request), () => !_isBusy);
            // Every new command listens for busy changes, so its enabled state is re-queried
            // whenever any request of the screen starts or ends.
            BusyChanged += command.RaiseCanExecuteChanged;
            return command;
        }

        /// <summary>
        /// Shows the server's error under the field the user is most likely to correct.
        /// </summary>
        protected void ShowResult(ServerResult result, string errorPropertyName)
        {
            // On success the signed-in user's token is saved, with a null second argument, and the
            // trading app becomes the root screen; the method returns without touching Errors.
            if (result.Succeed)
            {
                Logger.Info("Request succeeded");
                // The account is remembered for the next start only when the user asked for it.
                _loginPersistenceService.Save(ConnectionManagerFactory.Create().LoggedInUser?.AuthToken, null, KeepLoggedIn);
                _navigationService.NavigateAsRoot<TradeAppViewModel>();
                return;
            }

            // Falls back from the description to the error code to a fixed text; e.g. an error
            // with no description and code X shows X, and a failure with no error object shows
            // Error.
            Errors[errorPropertyName] = result.Error?.Description ?? result.Error?.ErrorCode ?? "Error";
        }

        /// <summary>
        /// The click of a sign-in button of this screen (a sign-up screen's buttons sign up); it shows no mobile number input.
        /// </summary>
        protected virtual IAnalyticEvent Clicked(CIdAccountRegistrationMethod method)
        {
            return new SignInClickedAnalyticEvent(method, bool.FalseString);
        }

        /// <summary>
        /// Tells the analytics of a sign-in or sign-up that succeeded, with the id of the user it signed in.
        /// </summary>
        protected void TrackSucceeded(ServerResult result, Func<string, IAnalyticEvent> succeeded)
        {
            // Read from a freshly created connection manager after the request, so it is the user
            // that request signed in; a missing user means no event.
            long? userId = ConnectionManagerFactory.Create().LoggedInUser?.UserId;
            if (result.Succeed && userId.HasValue)
            {
                // Invariant culture keeps the id text independent of the device's settings; e.g.
                // 1234567 is sent as 1234567.
                AnalyticService.Track(succeeded(userId.Value.ToString(CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Raised only by RunRequestAsync; its listeners are the commands made by
        /// CreateRequestCommand.
        /// </summary>
        private event Action BusyChanged;

        private async Task RunRequestAsync(Func<Task> request)
        {
            _isBusy = true;
            // Raised after the flag is set, so each command's can-execute check already sees true.
            BusyChanged?.Invoke();
            try
            {
                await request();
            }
            catch (Exception exception)
            {
                // Any exception from the request is logged and shown under the password field, so
                // the failure never escapes the command.
                Logger.Warn(exception, "Request failed");
                Errors[nameof(Password)] = exception.Message;
            }
            finally
            {
                // In finally so the commands re-enable after an exception as well as after
                // success.
                _isBusy = false;
                BusyChanged?.Invoke();
            }
        }

        private async Task SignInWithExternalTokenAsync(IExternalTokenProvider tokenProvider, ExternalTokenType tokenType)
        {
            // The click is tracked before the token request, so it counts even when no token comes
            // back.
            AnalyticService.Track(Clicked(tokenType == ExternalTokenType.Google ? CIdAccountRegistrationMethod.Google : CIdAccountRegistrationMethod.Facebook));
            RequestExternalTokenResult token = await tokenProvider.RequestToken();
            // A failed token request only logs and returns: no field error is shown and ShowResult
            // is not called.
            if (!token.Succeed)
            {
                Logger.Info($"No {tokenType} token: {token.Error}");
                return;
            }

            CIdExternalTokenAuthenticationResult result =
                await ConnectionManagerFactory.Create().SignInWithExternalToken(token.Token, tokenType, KeepLoggedIn);
            TrackSucceeded(result, userId => new LoggedInAnalyticEvent(userId, tokenType.ToString()));
            ShowResult(result, nameof(Password));
        }
    }
}
