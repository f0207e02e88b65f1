/*
 * Backs the create-account screen with a broker picker, a live or demo switch and an embedded form
 * for each kind. The picker holds a single entry for the build's broker, with copying off, already
 * selected. Both forms share the accounts service and close this screen once an account is opened,
 * while the link commands open the standalone live and demo screens instead. The loading and
 * permission flags are constants, so the screen is always ready and both kinds of account are
 * allowed.
 */
using System.Collections;
using Common.Domain.Application.Configuration;
using Common.Domain.Broker;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// A new account at a broker the user picks, live or demo; the server serves the app's own broker.
    /// </summary>
    [Export(typeof(ICreateCrossBrokerAccountViewModel), InstanceKind.MultiInstance)]
    public class CreateCrossBrokerAccountViewModel : ViewModelBase, ICreateCrossBrokerAccountViewModel
    {
        private object _selectedBroker;
        private bool _isLiveSelected;

        public CreateCrossBrokerAccountViewModel(TradingAccountsService accountsService, INavigationService navigationService,
                                                 IBrokerLogoRepository logoRepository, IBuildConfiguration buildConfiguration)
        {
            string brokerName = buildConfiguration.OriginalBrokerName;
            var broker = new BrokerItemSelectorViewModel(brokerName,
                new BrokerLogoViewModel(logoRepository, buildConfiguration, brokerName, brokerName), false);
            Brokers = new[] { broker };
            // Preselected, as it is the only entry.
            _selectedBroker = broker;
            // The callback closes this screen, not just the form, when the live form reports
            // success.
            LiveFormViewModel = new CreateLiveAccountFormViewModel(accountsService, () => navigationService.Close(this));
            DemoFormViewModel = new CreateDemoAccountFormViewModel(accountsService, () => navigationService.Close(this));
            // These open the separate live and demo screens rather than using the embedded forms.
            CreateLiveAccountByLinkCommand = new MobileCommand(navigationService.Navigate<CreateLiveAccountViewModel>);
            CreateDemoAccountByLinkCommand = new MobileCommand(navigationService.Navigate<CreateDemoAccountViewModel>);
        }

        public string AnalyticScreenId => "Create account";

        public IEnumerable Brokers { get; }

        public object SelectedBroker
        {
            get => _selectedBroker;
            set
            {
                // Values of other types, such as null, are ignored so that a broker stays
                // selected.
                if (value is IBrokerItemSelectorViewModel)
                {
                    SetProperty(ref _selectedBroker, value);
                }
            }
        }

        public bool IsLiveSelected
        {
            get => _isLiveSelected;
            set
            {
                // Demo starts selected because _isLiveSelected defaults to false; IsDemoSelected
                // is raised too because it is derived from the same field.
                if (SetProperty(ref _isLiveSelected, value))
                {
                    RaisePropertyChanged(nameof(IsDemoSelected));
                }
            }
        }

        public bool IsDemoSelected
        {
            get => !_isLiveSelected;
            // Writing demo writes the opposite to live, so both flags come from one field and can
            // never disagree.
            set => IsLiveSelected = !value;
        }

        public bool IsLiveAccountCreationAllowed => true;

        public bool IsDemoAccountCreationAllowed => true;

        public bool IsBrokerConfigurationLoading => false;

        public bool IsGuiSettingsLoading => false;

        public IMobileCommand CreateLiveAccountByLinkCommand { get; }

        public IMobileCommand CreateDemoAccountByLinkCommand { get; }

        public ICreateLiveAccountFormViewModel LiveFormViewModel { get; }

        public ICreateDemoAccountFormViewModel DemoFormViewModel { get; }

        public bool IsLiveAccountInAppCreationAllowed => true;

        public bool IsDemoAccountInAppCreationAllowed => true;
    }
}
