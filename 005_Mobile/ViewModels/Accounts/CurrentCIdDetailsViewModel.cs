using System;
using System.Globalization;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Reads the signed-in user's profile each time; empty while nobody is signed in. The texts are read again each
    /// time the identity connection connects or stops (a sign-out empties them).
    /// </summary>
    [Export(typeof(ICurrentCIdDetailsViewModel), InstanceKind.MultiInstance)]
    public class CurrentCIdDetailsViewModel : ViewModelBase, ICurrentCIdDetailsViewModel, IDisposable
    {
        private readonly ICIdMainConnectionManager _connectionManager;

        public CurrentCIdDetailsViewModel(ICIdMainConnectionManager connectionManager)
        {
            _connectionManager = connectionManager;
            _connectionManager.Connected += OnConnected;
            _connectionManager.NotReady += OnConnected;
        }

        private ICIdUserProfile User => _connectionManager.LoggedInUser;

        public string CTraderId => User?.UserId.ToString(CultureInfo.InvariantCulture) ?? string.Empty;

        public string UserName => User?.Nickname ?? string.Empty;

        public string NavigationHeaderText => User?.Email ?? string.Empty;

        public void Dispose()
        {
            _connectionManager.Connected -= OnConnected;
            _connectionManager.NotReady -= OnConnected;
        }

        private void OnConnected()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
