using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Network;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// Shows the connection state while the device is offline or the app is connecting; otherwise
    /// the plain title when one is set, else the account picker.
    /// </summary>
    [Export(typeof(IActionBarViewModel), InstanceKind.MultiInstance)]
    public class ActionBarViewModel : ViewModelBase, IActionBarViewModel, IDisposable
    {
        private readonly INetworkStateProvider _networkStateProvider;
        private readonly ICIdMainConnectionManager _connectionManager;
        private string _plainTitle;

        public ActionBarViewModel(
            INetworkStateProvider networkStateProvider,
            ICIdMainConnectionManager connectionManager,
            ITopRightButtonsViewModel topRightButtonsViewModel,
            ILinkedAccountsSelectorViewModel traderAccountsSelectorViewModel = null,
            ISymbolSelectorViewModel symbolSelectorViewModel = null)
        {
            _networkStateProvider = networkStateProvider;
            _connectionManager = connectionManager;
            TopRightButtonsViewModel = topRightButtonsViewModel;
            TraderAccountsSelectorViewModel = traderAccountsSelectorViewModel;
            SymbolSelectorViewModel = symbolSelectorViewModel;
            _networkStateProvider.NetworkStateChanged += OnStateChanged;
            _connectionManager.IsReadyChanged += OnStateChanged;
        }

        public TitleViewType TitleViewType
        {
            get
            {
                if (_networkStateProvider.NetworkState == NetworkState.Disconnected)
                {
                    return TitleViewType.WaitingForConnection;
                }

                if (!_connectionManager.IsReady)
                {
                    return TitleViewType.Connecting;
                }

                return PlainTitle != null ? TitleViewType.PlainText : TitleViewType.AccountSelectorWithAccessToken;
            }
        }

        /// <summary>Null shows the account picker.</summary>
        public string PlainTitle
        {
            get => _plainTitle;
            set
            {
                if (SetProperty(ref _plainTitle, value))
                {
                    RaisePropertyChanged(nameof(TitleViewType));
                }
            }
        }

        public ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }

        public ISymbolSelectorViewModel SymbolSelectorViewModel { get; }

        public ITopRightButtonsViewModel TopRightButtonsViewModel { get; }

        public void Dispose()
        {
            _networkStateProvider.NetworkStateChanged -= OnStateChanged;
            _connectionManager.IsReadyChanged -= OnStateChanged;
        }

        private void OnStateChanged()
        {
            RaisePropertyChanged(nameof(TitleViewType));
        }
    }
}
