using System.Collections.Generic;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Network;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Troubleshooting;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The side menu's entries: settings, problem report (marked while the device has no network) and, where the build
    /// allows it, signing out.
    /// </summary>
    [Export(typeof(IMenuViewModel), InstanceKind.MultiInstance)]
    public class MenuViewModel : IMenuViewModel
    {
        public MenuViewModel(
            INavigationHeaderViewModel navigationHeaderViewModel,
            ICurrentCultureUIThreadNotificationService cultureNotificationService,
            ITroubleshootingReportService troubleshootingReportService,
            IBuildConfiguration buildConfiguration,
            INavigationService navigationService,
            INetworkStateProvider networkStateProvider,
            ILogoutService logoutService = null,
            IBalanceLineViewModel balanceLineViewModel = null)
        {
            NavigationHeaderViewModel = navigationHeaderViewModel;
            BalanceLineViewModel = balanceLineViewModel;
            var reportItem = new MenuItemViewModel("Report a problem", MenuIconType.ReportProblem, troubleshootingReportService.Report);
            void ShowNetworkState() => reportItem.HasAccent = networkStateProvider.NetworkState == NetworkState.Disconnected;
            ShowNetworkState();
            networkStateProvider.NetworkStateChanged += ShowNetworkState;
            var items = new List<object>
            {
                new SettingsMenuItemViewModel("Settings", navigationService.Navigate<SettingsViewModel>, cultureNotificationService),
                reportItem
            };
            if (logoutService != null && logoutService.IsAllowed && !buildConfiguration.DisableSignOutButton)
            {
                items.Add(new MenuItemViewModel("Sign out", MenuIconType.SignOut, () => logoutService.LogoutAsync(), isDangerousAction: true));
            }

            MenuItems = items;
        }

        public IReadOnlyList<object> MenuItems { get; }

        public INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        public IBalanceLineViewModel BalanceLineViewModel { get; }
    }
}
