/*
 * Builds the side menu's entries once, in the constructor, from the build configuration and the
 * injected services. It exposes them as a fixed list, together with the header and the optional
 * balance line. The list holds objects because it mixes plain entries with the settings entry.
 * Only the problem report entry changes afterwards: its accent follows the network state through
 * an event handler. Trade app entries navigate to the trade app as root and then select the
 * matching tab.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.ELRONEX;
using Common.Domain.Network;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Troubleshooting;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The side menu's entries: deposit and withdrawal, the trade app's price alerts and order history, the partner
    /// centre and the share screen (where the build has a partner program), identity verification, the personal area
    /// (Elronex builds), the licence agreement (where the build links one), settings, problem report (marked while the
    /// device has no network) and, where the build
    /// allows it, signing out.
    /// </summary>
    [Export(typeof(IMenuViewModel), InstanceKind.MultiInstance)]
    public class MenuViewModel : IMenuViewModel
    {
        /// <summary>
        /// The logout service and balance line may be null; without a logout service there is no
        /// sign-out entry.
        /// </summary>
        public MenuViewModel(
            INavigationHeaderViewModel navigationHeaderViewModel,
            ICurrentCultureUIThreadNotificationService cultureNotificationService,
            ITroubleshootingReportService troubleshootingReportService,
            IBuildConfiguration buildConfiguration,
            INavigationService navigationService,
            IBrowserService browserService,
            IElronexBrowserService elronexBrowserService,
            INetworkStateProvider networkStateProvider,
            ILogoutService logoutService = null,
            IBalanceLineViewModel balanceLineViewModel = null)
        {
            NavigationHeaderViewModel = navigationHeaderViewModel;
            BalanceLineViewModel = balanceLineViewModel;
            var reportItem = new MenuItemViewModel("Report a problem", MenuIconType.ReportProblem, troubleshootingReportService.Report);
            // A local function, so the same code sets the first state and handles each later
            // change; the accent is on only while the state is Disconnected.
            void ShowNetworkState() => reportItem.HasAccent = networkStateProvider.NetworkState == NetworkState.Disconnected;
            // Run once now so the entry is right before any change event arrives.
            ShowNetworkState();
            networkStateProvider.NetworkStateChanged += ShowNetworkState;
            // Example: with no partner info, no broker flag, no terms link and sign-out allowed,
            // the list ends up as deposit, price alerts, order history, identity verification,
            // settings, report, sign out.
            var items = new List<object>
            {
                new MenuItemViewModel("Deposit and withdraw", MenuIconType.DepositAndWithdraw, navigationService.NavigateAsRoot<FundsManagementViewModel>),
                new MenuItemViewModel("Price alerts", MenuIconType.PriceAlert, () => ShowTradeAppTab<MainPriceAlertsTabViewModel>(navigationService)),
                new MenuItemViewModel("Order history", MenuIconType.OrderHistory, () => ShowTradeAppTab<MainHistoryTabViewModel>(navigationService))
            };
            if (buildConfiguration.PartnerInfo != null)
            {
                items.Add(new MenuItemViewModel("Partners", MenuIconType.Partners, navigationService.Navigate<PartnerCenterViewModel>));
                items.Add(new MenuItemViewModel("Invite users", MenuIconType.InviteUsers, navigationService.Navigate<SimpleShareViewModel>));
            }

            items.Add(new MenuItemViewModel("Identity verification", MenuIconType.Kyc, navigationService.Navigate<ActivateAccountViewModel>));
            // The personal area entry calls the broker browser service and is added only when the
            // build is flagged for that broker.
            if (buildConfiguration.IsElronexBroker)
            {
                items.Add(new MenuItemViewModel("Personal area", MenuIconType.PersonalArea, () => elronexBrowserService.ShowMyElronexPage()));
            }

            if (!string.IsNullOrEmpty(buildConfiguration.ShareTermsLink))
            {
                // The link is read from the configuration again when tapped.
                items.Add(new MenuItemViewModel("Licence agreement", MenuIconType.LicenceAgreement, () => browserService.OpenInnerBrowser(buildConfiguration.ShareTermsLink)));
            }

            items.Add(new SettingsMenuItemViewModel("Settings", navigationService.Navigate<SettingsViewModel>, cultureNotificationService));
            items.Add(reportItem);
            // Sign-out needs all three: a logout service, its permission, and a build that doesn't
            // disable the button.
            if (logoutService != null && logoutService.IsAllowed && !buildConfiguration.DisableSignOutButton)
            {
                items.Add(new MenuItemViewModel("Sign out", MenuIconType.SignOut, () => logoutService.LogoutAsync(), isDangerousAction: true));
            }

            MenuItems = items;
        }

        public IReadOnlyList<object> MenuItems { get; }

        public INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        public IBalanceLineViewModel BalanceLineViewModel { get; }

        private static void ShowTradeAppTab<TTab>(INavigationService navigationService) where TTab : ITabViewModel
        {
            // First throws if the trade app holds no tab of type TTab.
            navigationService.NavigateAsRoot<TradeAppViewModel>(tradeApp => tradeApp.SelectedTabViewModel = tradeApp.TabViewModelCollection.OfType<TTab>().First());
        }
    }
}
