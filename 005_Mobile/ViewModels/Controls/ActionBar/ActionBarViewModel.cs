/*
 * Chooses what the action bar title shows and keeps views informed. Network and
 * connection-readiness events only raise TitleViewType again. A change of the screen or tab on top
 * sets PlainTitle from that view model's title, and a real change of PlainTitle raises
 * TitleViewType too. The selector and toolbar-button view models are handed in and exposed as they
 * are. Dispose drops the three subscriptions.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Network;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// Shows the connection state while the device is offline or the app is connecting; otherwise
    /// the plain title when one is set, else the account picker. The plain title is the title of the
    /// screen or tab on top, when it has one.
    /// </summary>
    [Export(typeof(IActionBarViewModel), InstanceKind.MultiInstance)]
    public class ActionBarViewModel : ViewModelBase, IActionBarViewModel, IDisposable
    {
        private readonly INetworkStateProvider _networkStateProvider;
        private readonly ICIdMainConnectionManager _connectionManager;
        private readonly ITopViewModelService _topViewModelService;
        private string _plainTitle;

        public ActionBarViewModel(
            INetworkStateProvider networkStateProvider,
            ICIdMainConnectionManager connectionManager,
            ITopRightButtonsViewModel topRightButtonsViewModel,
            ITopViewModelService topViewModelService,
            ILinkedAccountsSelectorViewModel traderAccountsSelectorViewModel = null,
            ISymbolSelectorViewModel symbolSelectorViewModel = null)
        {
            _networkStateProvider = networkStateProvider;
            _connectionManager = connectionManager;
            TopRightButtonsViewModel = topRightButtonsViewModel;
            TraderAccountsSelectorViewModel = traderAccountsSelectorViewModel;
            SymbolSelectorViewModel = symbolSelectorViewModel;
            // Both events share one handler because either can change the kind of title but
            // nothing else.
            _networkStateProvider.NetworkStateChanged += OnStateChanged;
            _connectionManager.IsReadyChanged += OnStateChanged;
            _topViewModelService = topViewModelService;
            // PlainTitle starts null, so the account picker shows until the first tab change to a
            // view model that has a title.
            _topViewModelService.CurrentTabViewModelChanged += OnCurrentTabViewModelChanged;
        }

        public TitleViewType TitleViewType
        {
            get
            {
                // The order sets the priority: no network beats not ready, which beats the title.
                // For example, offline with a title set still gives WaitingForConnection.
                if (_networkStateProvider.NetworkState == NetworkState.Disconnected)
                {
                    return TitleViewType.WaitingForConnection;
                }

                if (!_connectionManager.IsReady)
                {
                    return TitleViewType.Connecting;
                }

                // An empty string still counts as a title; only null falls back to the account
                // picker.
                return PlainTitle != null ? TitleViewType.PlainText : TitleViewType.AccountSelectorWithAccessToken;
            }
        }

        /// <summary>Null shows the account picker.</summary>
        public string PlainTitle
        {
            get => _plainTitle;
            set
            {
                // SetProperty reports whether the value changed, so TitleViewType is raised only
                // on a real change.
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
            _topViewModelService.CurrentTabViewModelChanged -= OnCurrentTabViewModelChanged;
        }

        private void OnCurrentTabViewModelChanged()
        {
            // A top view model that is not an ITitleProvider, or no view model at all, gives null
            // and therefore the account picker.
            PlainTitle = (_topViewModelService.CurrentTabViewModel as ITitleProvider)?.Title;
        }

        private void OnStateChanged()
        {
            RaisePropertyChanged(nameof(TitleViewType));
        }
    }
}
