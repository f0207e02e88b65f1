/*
 * Covers the sign-in flows against a substituted connection manager and navigation service. It
 * checks which screen startup opens, that logout clears the remembered tokens, how the login form
 * validates its fields, and the analytics event sent on sign-up. xUnit builds a new instance of
 * the class for every test, so the substitute fields start with no calls and no configured returns
 * in each one. Factory wraps a ready object in a substituted IFactory, because the services under
 * test get their collaborators through factories.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Ctid;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Container;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Troubleshooting;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class SignInTests
    {
        private readonly ICIdMainConnectionManager _connectionManager = Substitute.For<ICIdMainConnectionManager>();
        private readonly ICIdLoginPersistenceService _loginPersistence = Substitute.For<ICIdLoginPersistenceService>();
        /// <summary>
        /// Built by NavigationSubstitute.Create, so the tests can check which screens were
        /// navigated to.
        /// </summary>
        private readonly INavigationService _navigation = NavigationSubstitute.Create();
        private readonly IAnalyticService _analytics = Substitute.For<IAnalyticService>();

        [Fact]
        public void StartShowsTheLogInScreenWhenNoAccountIsRememberedAndSignsInAgainOtherwise()
        {
            var handler = new ApplicationStartupHandler(_navigation, _loginPersistence, Factory(_connectionManager));
            // The login persistence substitute returns default values, so IsAutoLoginNeededOnStart
            // is false and startup goes straight to the login screen.
            handler.Start();

            Assert.True(handler.IsStarted);
            _navigation.Received(1).NavigateAsRoot<CIdLoginViewModel>();

            // Forgets the first handler's calls, so the checks below count only the calls made by
            // the second handler.
            _navigation.ClearReceivedCalls();
            _loginPersistence.IsAutoLoginNeededOnStart.Returns(true);
            // Both out arguments are set through the call's argument slots: 0 is the first out
            // parameter and 1 the second, and the lambda's return value is what TryGetAuthTokens
            // returns.
            _loginPersistence.TryGetAuthTokens(out Arg.Any<string>(), out Arg.Any<string>())
                .Returns(call =>
                {
                    call[0] = "auth";
                    call[1] = "reconnect";
                    return true;
                });
            // The handler accepts this token-login result as a success and moves on to the trading
            // app instead of the login screen.
            _connectionManager.LoginWithToken("auth", "reconnect").Returns(new CIdTokenAuthenticationResult());

            new ApplicationStartupHandler(_navigation, _loginPersistence, Factory(_connectionManager)).Start();

            _connectionManager.Received(1).LoginWithToken("auth", "reconnect");
            _navigation.DidNotReceive().NavigateAsRoot<CIdLoginViewModel>();
            _navigation.Received(1).NavigateAsRoot<TradeAppViewModel>();
        }

        [Fact]
        public async Task SignOutEndsTheSessionForgetsTheAccountAndShowsTheLogInScreen()
        {
            var storage = Substitute.For<IPlatformSpecificSettingsStorage>();
            // A real CIdLoginPersistenceService over substituted storage, so clearing the login
            // becomes visible as SetString calls.
            var logout = new LogoutService(Substitute.For<IBuildConfiguration>(), Factory(_connectionManager),
                                           new CIdLoginPersistenceService(storage), _navigation, _analytics);

            Assert.True(logout.IsAllowed);
            await logout.LogoutAsync();

            await _connectionManager.Received(1).LogOut();
            // Two stored strings are set to null, one call for each remembered token.
            storage.Received(2).SetString(Arg.Any<string>(), Arg.Is<string>(value => value == null));
            _navigation.Received(1).NavigateAsRoot<CIdLoginViewModel>();
        }

        [Fact]
        public void LogInAsksForBothFieldsAndShowsTheServerErrorUnderThePassword()
        {
            var viewModel = new CIdLoginViewModel(Services());

            // Both fields are empty, so validation sets an error on each and no sign-in request is
            // sent.
            viewModel.LoginCommand.Execute();

            Assert.NotNull(viewModel.Errors[nameof(CIdLoginViewModel.EmailOrCtid)]);
            Assert.NotNull(viewModel.Errors[nameof(CIdLoginViewModel.Password)]);
            _connectionManager.DidNotReceiveWithAnyArgs().SignInWithCredentials(default, default, default);

            // Configured for the address without surrounding spaces, so the error check below
            // passes only if the view model trims the input before sending it.
            _connectionManager.SignInWithCredentials("trader@example.com", "secret", true)
                .Returns(new CIdCredentialsAuthenticationResult(new Error("InvalidCredentials", "Wrong e-mail or password")));
            viewModel.EmailOrCtid = " trader@example.com ";
            viewModel.Password = "secret";

            // Entering a value clears that field's error.
            Assert.Null(viewModel.Errors[nameof(CIdLoginViewModel.EmailOrCtid)]);
            viewModel.LoginCommand.Execute();

            Assert.Equal("Wrong e-mail or password", viewModel.Errors[nameof(CIdLoginViewModel.Password)]);
            // After the server rejects the credentials, the command can be run again.
            Assert.True(viewModel.LoginCommand.CanExecute());
        }

        [Fact]
        public void SigningUpTellsTheAnalyticsOfTheNewUser()
        {
            var viewModel = new CIdCreateAccountViewModel(Services()) { EmailOrMiriNexId = "new@example.com", Password = "secret" };
            _connectionManager.SignUp("new@example.com", "secret", true).Returns(new CIdSignUpResult());
            // The numeric user id 42 reaches the analytics event as the string "42".
            _connectionManager.LoggedInUser.UserId.Returns(42);

            viewModel.SignUpCommand.Execute();

            // Exactly one CtidCreatedAnalyticEvent is tracked, with the channel "Email".
            _analytics.Received(1).Track(Arg.Is<CtidCreatedAnalyticEvent>(e => e.UserId == "42" && e.Channel == "Email"));
        }

        /// <summary>
        /// Builds the authentication services shared by the login and sign-up view models. Google
        /// sign-in is switched on, and login persistence uses its own empty storage.
        /// </summary>
        private CIdAuthenticationServices Services()
        {
            var buildConfiguration = Substitute.For<IBuildConfiguration>();
            buildConfiguration.IsGoogleAuthEnabled.Returns(true);
            return new CIdAuthenticationServices(buildConfiguration, _navigation, Factory(_connectionManager),
                                                 Factory(Substitute.For<IGoogleTokenProvider>()),
                                                 Factory(Substitute.For<IFacebookTokenProvider>()),
                                                 Substitute.For<ITroubleshootingReportService>(),
                                                 Substitute.For<ISelectLanguageControlViewModel>(),
                                                 new CIdLoginPersistenceService(Substitute.For<IPlatformSpecificSettingsStorage>()), _analytics);
        }

        /// <summary>
        /// Returns a substituted factory whose Create always returns the same given instance.
        /// </summary>
        private static IFactory<T> Factory<T>(T value)
        {
            var factory = Substitute.For<IFactory<T>>();
            factory.Create().Returns(value);
            return factory;
        }
    }
}
