/*
 * The constructor subscribes to AccountCreated and reads the live and demo URLs from the broker
 * info once. The open commands close the dialog first, then navigate to the in-app screen or open
 * the browser; an account created anywhere also closes it. Close always unsubscribes before
 * closing, and changing identity logs out through a fresh connection manager before making login
 * the root screen.
 */
using System.Threading.Tasks;
using Common.Domain.Account.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.CId
{
    /// <summary>
    /// For a user without trading accounts: a live or demo account, on the broker's site when the build names its pages, else on
    /// the app's own screens; or another identity. Closes once an account is made (also from another screen).
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CreateFirstAccountInExternalBrowserDialogFragmentViewModel))]
    public class CreateFirstAccountInExternalBrowserDialogFragmentViewModel : ViewModelBase, ICreateFirstAccountInExternalBrowserDialogFragmentViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IFactory<ICIdMainConnectionManager> _connectionManagerFactory;
        private readonly IAccountCreatedEventSource _accountCreatedEventSource;

        public CreateFirstAccountInExternalBrowserDialogFragmentViewModel(IBuildConfiguration buildConfiguration, IBrowserService browserService,
                                                                         INavigationService navigationService, IFactory<ICIdMainConnectionManager> connectionManagerFactory,
                                                                         IAccountCreatedEventSource accountCreatedEventSource)
        {
            _navigationService = navigationService;
            _connectionManagerFactory = connectionManagerFactory;
            _accountCreatedEventSource = accountCreatedEventSource;
            // The subscription lives until Close, so an account made on another screen still
            // closes this dialog.
            _accountCreatedEventSource.AccountCreated += OnAccountCreated;
            // Missing broker info or account info along the chain yields a null URL, which selects
            // the app's own screen.
            string liveUrl = buildConfiguration.ElronexBrokerInfo?.OpenLiveAccountInfo?.Url;
            string demoUrl = buildConfiguration.ElronexBrokerInfo?.OpenDemoAccountInfo?.Url;
            // The URLs are captured in the lambdas at construction; later configuration changes
            // are not seen.
            OpenLiveAccountCommand = new MobileCommand(() => OpenAccount<CreateLiveAccountViewModel>(browserService, liveUrl));
            OpenDemoAccountCommand = new MobileCommand(() => OpenAccount<CreateDemoAccountViewModel>(browserService, demoUrl));
            ChangeMiriNexIdCommand = new AsyncCommand(ChangeMiriNexIdAsync);
        }

        public string AnalyticScreenId => "Create first account";

        public IMobileCommand OpenLiveAccountCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public IMobileCommand ChangeMiriNexIdCommand { get; }

        /// <summary>The broker's page in the browser when the build names one, else the app's own screen.</summary>
        private void OpenAccount<TCreateAccountViewModel>(IBrowserService browserService, string url)
            where TCreateAccountViewModel : class, INavigatableViewModel
        {
            // Closing first also drops the AccountCreated subscription before navigating away or
            // leaving for the browser.
            Close();
            // A null or empty URL picks the in-app creation screen for the given view model type.
            if (string.IsNullOrEmpty(url))
            {
                _navigationService.Navigate<TCreateAccountViewModel>();
            }
            else
            {
                browserService.OpenExternalBrowser(url);
            }
        }

        private void OnAccountCreated(AccountCreatedEventArgs args)
        {
            // The event arguments are not read; any created account closes the dialog.
            Close();
        }

        private void Close()
        {
            _accountCreatedEventSource.AccountCreated -= OnAccountCreated;
            _navigationService.Close(this);
        }

        private async Task ChangeMiriNexIdAsync()
        {
            // A new connection manager is made per call, and login becomes root only after LogOut
            // completes; if LogOut throws, the navigation does not happen.
            await _connectionManagerFactory.Create().LogOut();
            _navigationService.NavigateAsRoot<CIdLoginViewModel>();
        }
    }
}
