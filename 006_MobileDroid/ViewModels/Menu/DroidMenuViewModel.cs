/*
 * Android side menu view model that adds nothing to the shared MenuViewModel and passes every
 * dependency straight to its base. It is exported as a multi-instance IDroidMenuViewModel, so each
 * resolve builds a new menu.
 */
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.ELRONEX;
using Common.Domain.Network;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Troubleshooting;

namespace Mobile.Droid.ViewModels.Menu
{
    /// <summary>
    /// The side menu the Android drawer shows: the common menu's header, balance line and entries.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IDroidMenuViewModel))]
    public class DroidMenuViewModel : MenuViewModel, IDroidMenuViewModel
    {
        /// <summary>
        /// logoutService and balanceLineViewModel default to null, so the container can build the
        /// menu without them. They are passed on to the base unchanged, null included.
        /// </summary>
        public DroidMenuViewModel(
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
            : base(navigationHeaderViewModel, cultureNotificationService, troubleshootingReportService, buildConfiguration,
                navigationService, browserService, elronexBrowserService, networkStateProvider, logoutService, balanceLineViewModel)
        {
        }
    }
}
