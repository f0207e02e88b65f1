/*
 * Supplies the menu header: the current account details, an optional linked accounts selector, and
 * a troubleshooting command driven by a click counter. It also provides an open-account command
 * and a command that navigates to account management. The open-account address is read once, when
 * the header is built.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Troubleshooting;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Menu
{
    [Export(typeof(INavigationHeaderViewModel), InstanceKind.MultiInstance)]
    public class NavigationHeaderViewModel : ViewModelBase, INavigationHeaderViewModel
    {
        public NavigationHeaderViewModel(
            ICurrentCIdDetailsViewModel currentCIdDetailsViewModel,
            ITroubleshootingReportService troubleshootingReportService,
            IBuildConfiguration buildConfiguration,
            IBrowserService browserService,
            INavigationService navigationService,
            ILinkedAccountsSelectorViewModel linkedAccountsSelectorViewModel = null)
        {
            CurrentCIdDetailsViewModel = currentCIdDetailsViewModel;
            LinkedAccountsSelectorViewModel = linkedAccountsSelectorViewModel;
            // Each header gets its own counter instance, so its clicks are counted apart from any
            // other header's.
            TroubleshootingClickCommand = new MobileCommand(new TroubleshootingClickCounter(troubleshootingReportService).Click);
            // Null when the broker info or its open live account info is absent.
            string openAccountUrl = buildConfiguration.ElronexBrokerInfo?.OpenLiveAccountInfo?.Url;
            // The can-execute check disables the command while the address is null or empty, so
            // the browser is never opened without one.
            OpenAccountCommand = new MobileCommand(() => browserService.OpenSystemPreferredBrowser(openAccountUrl), () => !string.IsNullOrEmpty(openAccountUrl));
            ShowManageAccountsCommand = new MobileCommand(navigationService.Navigate<ManageAccountsViewModel>);
        }

        public ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        public ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        public IMobileCommand TroubleshootingClickCommand { get; }

        public IMobileCommand OpenAccountCommand { get; }

        public IMobileCommand ShowManageAccountsCommand { get; }
    }
}
