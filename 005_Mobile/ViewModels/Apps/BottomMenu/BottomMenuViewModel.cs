/*
 * Keeps the bottom menu's selected app and the navigation root in step in both directions.
 * Choosing an app through SelectedBottomMenuItem makes that app the navigation root. When the
 * top-screen service reports a change, the menu reads the last back stack entry. If that entry is
 * one of the five apps, the menu updates its selection without navigating again. The subscription
 * to the top-screen service lasts until Dispose.
 */
using System;
using System.Linq;
using Common.Domain.Services.App;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// Picking an app makes it the root screen; when something else brings an app to the top (signing in opens the trade
    /// app, a side menu entry the funds), the pick follows it. Every build and broker offers the five apps.
    /// </summary>
    [Export(typeof(IBottomMenuViewModel), InstanceKind.MultiInstance)]
    public class BottomMenuViewModel : ViewModelBase, IBottomMenuViewModel, IDisposable
    {
        private readonly INavigationService _navigationService;
        private readonly IUIThreadBackStack _backStack;
        private readonly ITopViewModelService _topViewModelService;
        /// <summary>
        /// Manual stands for the trade app, which ShowApp also opens for any kind it does not list.
        /// </summary>
        private AppKind _selectedBottomMenuItem = AppKind.Manual;

        public BottomMenuViewModel(IUnreadMessageCountViewModel chatWithBrokerUnreadMessageCountViewModel, INavigationService navigationService,
                                   IUIThreadBackStack backStack, ITopViewModelService topViewModelService)
        {
            ChatWithBrokerUnreadMessageCountViewModel = chatWithBrokerUnreadMessageCountViewModel;
            _navigationService = navigationService;
            _backStack = backStack;
            _topViewModelService = topViewModelService;
            // Subscribed here and removed in Dispose. Without the removal, the service keeps
            // calling into a discarded menu.
            _topViewModelService.CurrentTabViewModelChanged += OnTopChangedInUIThread;
        }

        /// <summary>
        /// All four visibility flags are constants, so the view always shows every app entry.
        /// </summary>
        public bool IsBlotterVisible => true;

        public bool IsChatVisible => true;

        public bool IsCopyVisible => true;

        public bool IsFundsManagementVisible => true;

        public AppKind SelectedBottomMenuItem
        {
            get => _selectedBottomMenuItem;
            set
            {
                // SetProperty returns true only when the value actually changes, so tapping the
                // already selected app does not navigate again.
                if (SetProperty(ref _selectedBottomMenuItem, value))
                {
                    ShowApp(value);
                }
            }
        }

        public IUnreadMessageCountViewModel ChatWithBrokerUnreadMessageCountViewModel { get; }

        public void Dispose()
        {
            _topViewModelService.CurrentTabViewModelChanged -= OnTopChangedInUIThread;
        }

        /// <summary>
        /// Each kind becomes the navigation root. Manual and any kind not listed go to the trade
        /// app.
        /// </summary>
        private void ShowApp(AppKind appKind)
        {
            switch (appKind)
            {
                case AppKind.Copy:
                    _navigationService.NavigateAsRoot<CopyAppViewModel>();
                    break;
                case AppKind.Blotter:
                    _navigationService.NavigateAsRoot<BlotterAppViewModel>();
                    break;
                case AppKind.FundsManagement:
                    _navigationService.NavigateAsRoot<FundsManagementViewModel>();
                    break;
                case AppKind.Chat:
                    _navigationService.NavigateAsRoot<ChatAppViewModel>();
                    break;
                default:
                    _navigationService.NavigateAsRoot<TradeAppViewModel>();
                    break;
            }
        }

        /// <summary>
        /// Runs when the top screen changes and mirrors whatever app is now last on the back stack.
        /// </summary>
        private void OnTopChangedInUIThread()
        {
            // An empty back stack or a screen that is not an app gives null, and the selection is
            // left as it was.
            AppKind? shownAppKind = AppKindOf(_backStack.BackStack.LastOrDefault()?.ViewModel);
            if (shownAppKind != null && shownAppKind != _selectedBottomMenuItem)
            {
                // The field is set directly and the change is raised by hand, skipping the setter.
                // Going through the setter would call ShowApp and navigate again to the screen
                // that is already shown.
                _selectedBottomMenuItem = shownAppKind.Value;
                RaisePropertyChanged(nameof(SelectedBottomMenuItem));
            }
        }

        /// <summary>
        /// This mapping is the inverse of ShowApp. A new app kind has to be added to both, or the
        /// menu will not follow it.
        /// </summary>
        private static AppKind? AppKindOf(INavigatableViewModel viewModel)
        {
            switch (viewModel)
            {
                case TradeAppViewModel _:
                    return AppKind.Manual;
                case CopyAppViewModel _:
                    return AppKind.Copy;
                case BlotterAppViewModel _:
                    return AppKind.Blotter;
                case FundsManagementViewModel _:
                    return AppKind.FundsManagement;
                case ChatAppViewModel _:
                    return AppKind.Chat;
                default:
                    return null;
            }
        }
    }
}
