/*
 * Builds the broker-branded accounts screen once, at construction, from the broker info in the
 * build configuration. None of its four commands is ever rebuilt. The My-page command opens a
 * token-bearing URL in the in-app browser and can execute only when that URL is non-empty. The
 * demo and live commands each open the broker's page in the system browser when a URL is
 * configured, and otherwise navigate to the in-app create-account screen. The two flags tell the
 * view which of those routes was chosen.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Elronex's accounts screen: My Elronex on the broker's site, the accounts list, and new accounts
    /// opened on the broker's site when it gives a page for them, in the app otherwise.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ElronexManageAccountsViewModel))]
    public class ElronexManageAccountsViewModel : ViewModelBase, IElronexManageAccountsViewModel
    {
        public ElronexManageAccountsViewModel(INavigationService navigationService, IBrowserService browserService, IBuildConfiguration buildConfiguration)
        {
            IElronexBrokerInfo brokerInfo = buildConfiguration.ElronexBrokerInfo;
            // The null-conditional reads give null when the broker info or one of its sections is
            // missing, and the emptiness checks below treat null the same as an empty string.
            string myElronexUrl = brokerInfo?.MyElronexInfo?.UrlWithToken;
            string demoUrl = brokerInfo?.OpenDemoAccountInfo?.Url;
            string liveUrl = brokerInfo?.OpenLiveAccountInfo?.Url;
            IsCreateDemoAccountOpensWebPage = !string.IsNullOrEmpty(demoUrl);
            IsCreateLiveAccountOpensWebPage = !string.IsNullOrEmpty(liveUrl);

            OpenMyElronexCommand = new MobileCommand(() => browserService.OpenInnerBrowser(myElronexUrl), () => !string.IsNullOrEmpty(myElronexUrl));
            OpenTradingAccountsCommand = new MobileCommand(navigationService.Navigate<TradingAccountsViewModel>);
            // The route is chosen once. With a demo URL set and no live URL, demo opens the web
            // page while live navigates to CreateLiveAccountViewModel.
            OpenDemoAccountCommand = IsCreateDemoAccountOpensWebPage
                ? new MobileCommand(() => browserService.OpenSystemPreferredBrowser(demoUrl))
                : new MobileCommand(navigationService.Navigate<CreateDemoAccountViewModel>);
            OpenLiveAccountCommand = IsCreateLiveAccountOpensWebPage
                ? new MobileCommand(() => browserService.OpenSystemPreferredBrowser(liveUrl))
                : new MobileCommand(navigationService.Navigate<CreateLiveAccountViewModel>);
        }

        public string AnalyticScreenId => "Manage accounts";

        public IMobileCommand OpenMyElronexCommand { get; }

        public IMobileCommand OpenTradingAccountsCommand { get; }

        public IMobileCommand OpenLiveAccountCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public bool IsCreateDemoAccountOpensWebPage { get; }

        public bool IsCreateLiveAccountOpensWebPage { get; }
    }
}
