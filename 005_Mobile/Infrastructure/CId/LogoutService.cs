/*
 * Signs out in a fixed order: record the click, await the server logout, record a second analytic
 * event, clear the saved login, then make the log-in screen the navigation root. IsAllowed depends
 * only on the build's DisableSignOutButton flag.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Account;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.CId
{
    /// <summary>
    /// Signs out: ends the server session, forgets the remembered account and shows the log-in screen.
    /// </summary>
    [Export(typeof(ILogoutService))]
    public class LogoutService : ILogoutService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFactory<ICIdMainConnectionManager> _connectionManagerFactory;
        private readonly CIdLoginPersistenceService _loginPersistenceService;
        private readonly INavigationService _navigationService;
        private readonly IAnalyticService _analyticService;

        public LogoutService(IBuildConfiguration buildConfiguration,
                             IFactory<ICIdMainConnectionManager> connectionManagerFactory,
                             CIdLoginPersistenceService loginPersistenceService,
                             INavigationService navigationService,
                             IAnalyticService analyticService)
        {
            _analyticService = analyticService;
            _buildConfiguration = buildConfiguration;
            _connectionManagerFactory = connectionManagerFactory;
            _loginPersistenceService = loginPersistenceService;
            _navigationService = navigationService;
        }

        public bool IsAllowed => !_buildConfiguration.DisableSignOutButton;

        public async Task LogoutAsync()
        {
            _analyticService.Track(new SignOutClickedAnalyticEvent());
            // A new connection manager is created for each sign-out. If LogOut throws, the rest of
            // the method is skipped, so the saved login stays and no navigation happens.
            await _connectionManagerFactory.Create().LogOut();
            _analyticService.Track(new WasAuthorizedAnalyticEvent());
            // Overwrites the remembered credentials with empty values; this is how the saved
            // account is forgotten.
            _loginPersistenceService.Save(null, null, false);
            _navigationService.NavigateAsRoot<CIdLoginViewModel>();
        }
    }
}
