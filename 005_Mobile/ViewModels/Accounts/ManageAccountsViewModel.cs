/*
 * Builds the general accounts screen at construction: identity-site commands, navigation commands,
 * and one analytics event recorded as the model is created. The three identity commands open pages
 * under the build's SSO URL in the in-app browser. They can execute only when that URL is
 * configured. Account creation here always happens inside the app, so both web-page flags are
 * constant false.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// The identity and its trading accounts: profile, credentials and sessions on the identity site, the accounts list, new accounts.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ManageAccountsViewModel))]
    public class ManageAccountsViewModel : ViewModelBase, IManageAccountsViewModel
    {
        public ManageAccountsViewModel(ICurrentCIdDetailsViewModel currentCIdDetailsViewModel, INavigationService navigationService,
                                       IBrowserService browserService, IBuildConfiguration buildConfiguration, IAnalyticService analyticService)
        {
            CurrentCIdDetailsViewModel = currentCIdDetailsViewModel;
            // Removing the trailing slash means that appending "/my/profile" and the other paths
            // never produces a double slash, whether or not the configured value ended in one.
            string siteUrl = buildConfiguration.SSOUrl?.TrimEnd('/');
            // Computed once. A null or empty SSO URL disables all three identity commands for the
            // lifetime of this instance.
            bool hasSite = !string.IsNullOrEmpty(siteUrl);
            ManageCtidCommand = new MobileCommand(() => browserService.OpenInnerBrowser(siteUrl + "/my/profile"), () => hasSite);
            ManageCredentialsCommand = new MobileCommand(() => browserService.OpenInnerBrowser(siteUrl + "/my/credentials"), () => hasSite);
            ManageSessionsCommand = new MobileCommand(() => browserService.OpenInnerBrowser(siteUrl + "/my/sessions"), () => hasSite);
            OpenTradingAccountsCommand = new MobileCommand(navigationService.Navigate<TradingAccountsViewModel>);
            OpenLiveAccountCommand = new MobileCommand(navigationService.Navigate<CreateLiveAccountViewModel>);
            OpenDemoAccountCommand = new MobileCommand(navigationService.Navigate<CreateDemoAccountViewModel>);
            OpenCrossBrokerAccountCommand = new MobileCommand(navigationService.Navigate<ICreateCrossBrokerAccountViewModel>);
            // Tracked in the constructor, so every new instance of this multi-instance export
            // records exactly one opening event.
            analyticService.Track(new AccountWindowOpenedAnalyticEvent());
        }

        public string AnalyticScreenId => "Manage accounts";

        public ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        public IMobileCommand ManageCtidCommand { get; }

        public IMobileCommand ManageCredentialsCommand { get; }

        public IMobileCommand ManageSessionsCommand { get; }

        public IMobileCommand OpenTradingAccountsCommand { get; }

        public IMobileCommand OpenLiveAccountCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public IMobileCommand OpenCrossBrokerAccountCommand { get; }

        /// <summary>
        /// Constant false because the create commands above always navigate in-app and never open a
        /// web page.
        /// </summary>
        public bool IsCreateDemoAccountOpensWebPage => false;

        public bool IsCreateLiveAccountOpensWebPage => false;
    }
}
