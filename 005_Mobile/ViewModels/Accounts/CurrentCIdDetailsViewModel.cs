using System.Globalization;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Reads the signed-in user's profile each time; empty while nobody is signed in.
    /// </summary>
    [Export(typeof(ICurrentCIdDetailsViewModel), InstanceKind.MultiInstance)]
    public class CurrentCIdDetailsViewModel : ViewModelBase, ICurrentCIdDetailsViewModel
    {
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public CurrentCIdDetailsViewModel(ICIdLoggedInUserService loggedInUserService)
        {
            _loggedInUserService = loggedInUserService;
        }

        private ICIdUserProfile User => _loggedInUserService.LoggedInUser;

        public string CTraderId => User?.UserId.ToString(CultureInfo.InvariantCulture) ?? string.Empty;

        public string UserName => User?.Nickname ?? string.Empty;

        public string NavigationHeaderText => User?.Email ?? string.Empty;
    }
}
