using System.Threading.Tasks;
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

        public LogoutService(IBuildConfiguration buildConfiguration,
                             IFactory<ICIdMainConnectionManager> connectionManagerFactory,
                             CIdLoginPersistenceService loginPersistenceService,
                             INavigationService navigationService)
        {
            _buildConfiguration = buildConfiguration;
            _connectionManagerFactory = connectionManagerFactory;
            _loginPersistenceService = loginPersistenceService;
            _navigationService = navigationService;
        }

        public bool IsAllowed => !_buildConfiguration.DisableSignOutButton;

        public async Task LogoutAsync()
        {
            await _connectionManagerFactory.Create().LogOut();
            _loginPersistenceService.Save(null, null, false);
            _navigationService.NavigateAsRoot<CIdLoginViewModel>();
        }
    }
}
