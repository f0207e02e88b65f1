using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.CId
{
    /// <summary>
    /// For a user without trading accounts whose broker opens them on its site: the site's pages in the browser, or another identity.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CreateFirstAccountInExternalBrowserDialogFragmentViewModel))]
    public class CreateFirstAccountInExternalBrowserDialogFragmentViewModel : ViewModelBase, ICreateFirstAccountInExternalBrowserDialogFragmentViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IFactory<ICIdMainConnectionManager> _connectionManagerFactory;

        public CreateFirstAccountInExternalBrowserDialogFragmentViewModel(IBuildConfiguration buildConfiguration, IBrowserService browserService,
                                                                         INavigationService navigationService, IFactory<ICIdMainConnectionManager> connectionManagerFactory)
        {
            _navigationService = navigationService;
            _connectionManagerFactory = connectionManagerFactory;
            string liveUrl = buildConfiguration.ElronexBrokerInfo?.OpenLiveAccountInfo?.Url;
            string demoUrl = buildConfiguration.ElronexBrokerInfo?.OpenDemoAccountInfo?.Url;
            OpenLiveAccountCommand = new MobileCommand(() => browserService.OpenExternalBrowser(liveUrl), () => !string.IsNullOrEmpty(liveUrl));
            OpenDemoAccountCommand = new MobileCommand(() => browserService.OpenExternalBrowser(demoUrl), () => !string.IsNullOrEmpty(demoUrl));
            ChangeMiriNexIdCommand = new AsyncCommand(ChangeMiriNexIdAsync);
        }

        public string AnalyticScreenId => "Create first account";

        public IMobileCommand OpenLiveAccountCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public IMobileCommand ChangeMiriNexIdCommand { get; }

        private async Task ChangeMiriNexIdAsync()
        {
            await _connectionManagerFactory.Create().LogOut();
            _navigationService.NavigateAsRoot<CIdLoginViewModel>();
        }
    }
}
